/*
 * Generates FitHtml page text by turning binding paths of the form name.field into expressions
 * through the writer on top of the writer stack, and by writing loop blocks around them. The
 * Resolve methods split a path on its dots and use only the first two segments. They can rename
 * the first segment to a loop variable or route it through a LookupContext, and they return the
 * default when the path is empty or has no dot. Each Render method opens a foreach loop on the
 * current writer, resolves its bindings, passes the resulting strings to a base-class render
 * method, raises the caller's index by one and closes the loop. ResolveHashValue reads Hash, which
 * LoadJsonHash fills from JSON text.
 */
using Core;
using System;
using System.Collections.Generic;
using System.Linq;
using App.Codegen;
using Core2;
using DataAccess;
using Widgets;
using System.IO;
using System.Collections;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

namespace Models;

/// <summary>
/// html输出未知类
/// </summary>
internal class FitHtmlGenerator : HtmlPageWriter{

    /// <summary>
    /// 构造函数
    /// </summary>
    internal FitHtmlGenerator() {
        // Only the language tag is set here.
        Language = DallaRen.LanguageType.FitHtml;
    }

    /// <summary>
    /// 写uidata变量
    /// </summary>
    /// <param name="uidata"></param>
    internal void LoadJsonHash(string uidata){
        // Assigns a new Hash from the parsed JSON, so lookups after this call no longer see
        // entries from an earlier call.
        Hash = JsonHelper.JsonToHash(uidata);
    }

    /// <summary>
    /// 获得uidata参数
    /// </summary>
    /// <param name="path">格式XXXX.YY  redis1.adb</param>
    /// <param name="def"></param>
    /// <param name="pknow0">参数前方为page1，转化为pageknow=0</param>
    /// <returns></returns>
    internal string ResolveScopedValue(string path, string def, string pblock, string pknow0, bool juststr = false, bool enter = false){
        // A null, empty or dot-free path returns def unchanged. For "a.b.c" only "a" and "b" are
        // used, and for "a." the field part is the empty string.
        if(!string.IsNullOrEmpty(path) && path.Contains('.'))
        {
            var ss = path.Split('.');
            var pname = ss[0];
            // Renames the first segment when it names the outer block. With pblock "row" and
            // pknow0 "rowX", the path "row.name" resolves as ("rowX", "name"), while "other.name"
            // is left as it is.
            if(pname == pblock)
            {
                pname = pknow0;
            }
            // Differs from ResolveScopedText only in building through BuildNamedExpression instead
            // of BuildExpressionAlt.
            return CurrentWriter().BuildNamedExpression(pname, ss[1], juststr, enter);
        }
        return def;
    }

    /// <summary>
    /// 获得uidata参数
    /// </summary>
    /// <param name="path">格式XXXX.YY  redis1.adb</param>
    /// <param name="def"></param>
    /// <returns></returns>
    internal string ResolveValue(string path, string def, bool juststr = false, bool enter = false)
    {
        if (!string.IsNullOrEmpty(path) && path.Contains('.'))
        {
            var ss = path.Split('.');
            // No renaming happens here: the first segment reaches BuildNamedExpression exactly as
            // written.
            return CurrentWriter().BuildNamedExpression(ss[0], ss[1], juststr, enter);
        }
        return def;
    }

    /// <summary>
    /// 获得uidata参数
    /// </summary>
    /// <param name="path">格式XXXX.YY  redis1.adb</param>
    /// <param name="def"></param>
    /// <param name="pknow0">参数前方为page1，转化为pageknow=0</param>
    /// <returns></returns>
    internal string ResolveScopedText(string path, string def, string pblock, string pknow0, bool juststr = false, bool enter = false){
        if(!string.IsNullOrEmpty(path) && path.Contains('.'))
        {
            var ss = path.Split('.');
            var pname = ss[0];
            // Same renaming rule as ResolveScopedValue. The Render methods pass the source item
            // name as pblock and their own loop variable as pknow0.
            if(pname == pblock)
            {
                pname = pknow0;
            }
            // Used for item, label and value bindings inside loops, so the expression refers to
            // the renamed loop variable.
            return CurrentWriter().BuildExpressionAlt(pname, ss[1], juststr, enter);
        }
        return def;
    }

    /// <summary>
    /// 获得uidata参数
    /// </summary>
    /// <param name="def"></param>
    /// <returns></returns>
    internal override string ResolveTarget(LookupContext context, string path, string pblock, string pknow0, string def, bool juststr = false, bool enter = false)
    {
        if(!string.IsNullOrEmpty(path) && path.Contains('.'))
        {
            //kext数据格式 current.userid
            var ss = path.Split('.');
            bool isnint = false;
            // pblock carries a type after its dot, and that part is lowercased before comparing
            // with cnint, so case does not matter. A pblock that is empty or has no dot leaves
            // isnint false.
            if(!string.IsNullOrEmpty(pblock) && pblock.Contains('.') && pblock.Split('.')[1].ToLower() == ResourceKeys.cnint())
            {
                //页面参数pblock数据格式 target.int
                isnint = true;
            }

            // A context with a non-empty label overrides every later branch. The label is combined
            // with both path segments in a composite expression, and def is not consulted.
            if(context != null && !string.IsNullOrEmpty(context.Label()))
            {
                //(user1.userid,target,tt.userid,tt)
                if(isnint)
                {
                    //ss[0]=user1 ss[1]=userid pblock的参数类型为int
                    return CurrentWriter().BuildCompositeExpressionTail(ss[0], ss[1], context.Label(), juststr, enter);
                }
                else
                {
                    //(user1.userid,target,tt.userid,tt) 以ss[1]='userid'为实际pget的参数
                    return CurrentWriter().BuildCompositeExpressionAlt(ss[0], ss[1], context.Label(), juststr, enter);
                }
            }
            //内指直接变量：repl=tt
            if (context != null && context.isRequired && context.Target() != null && context.Target() is ZmHash)
            {
                //内指变量
                return ResolveHashValue((ZmHash)context.Target(), context.Path(), path, def);
            }

            // Reached when context is null, has no label, or does not hold a required ZmHash
            // target. The int flag then chooses BuildExpression over BuildExpressionAlt.
            if(isnint)
            {
                return CurrentWriter().BuildExpression(ss[0], ss[1], juststr, enter);
            }
            else
            {
                //所有非固定输出的参数都为string类型，主要针对out pristr的情况作出输出
                return CurrentWriter().BuildExpressionAlt(ss[0], ss[1], juststr, enter);
            }
        }
        return def;
    }

    /// <summary>
    /// 处理内指参数repl.userid
    /// </summary>
    /// <returns></returns>
    private string ResolveHashValue(ZmHash list, string extname, string path, string def){
        if(!string.IsNullOrEmpty(path) && path.Contains('.'))
        {
            //kext数据格式 current.userid
            var ss = path.Split('.');
            ZmHash temp;
            // extname comes from context.Path(). A first segment equal to it reads the context's
            // own hash, and any other name is looked up in Hash.
            if(ss[0] == extname)
            {
                temp = list;
            }
            else
            {
                temp = Hash.GetHashValue(ss[0]);
            }
            // An empty hash yields def, and so does a path without a dot.
            if(temp.Count > 0)
            {
                // Only the second segment is used as the key inside the chosen hash.
                return temp.GetStringValue(ss[1]);
            }
        }
        return def;
    }

    /// <summary>
    /// Step order matters. The loop opens first, then the bindings are resolved and the sync data
    /// is written inside it. index is raised after the call, so this block uses the incoming number
    /// and the next block gets the following one.
    /// </summary>
    internal override void RenderHashListSink(SiteNavModel nav, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, string selectedId,
        ref int index)
    {
        CurrentWriter().WriteLine();
        // The loop walks source.GetPath() with source.GetItemName() as its variable, so item,
        // label and value paths resolved after this line can refer to that variable.
        CurrentWriter().WriteForeachLoop(source.GetPath(), source.GetItemName(), ResourceKeys.cnstr());
        var items = new ZmHashList();
        ResolveTargetText(item.GetPath(), item.GetConverterName(), item.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var labelText = ResolveTargetText(label.GetPath(), label.GetConverterName(), label.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var valueText = ResolveTargetText(value.GetPath(), value.GetConverterName(), value.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        // nameExpr passes juststr true here, while the Html variants pass false.
        var nameExpr = CurrentWriter().BuildExpressionAlt(source.GetItemName(), source.GetFilterValue(), true, false);
        // labelText fills two argument slots. The last argument is the opened-value expression for
        // the same loop variable.
        RenderNavItem(nav,source,item,label, value, cssClass, index, nameExpr, valueText, labelText, labelText, selectedId, items, CurrentWriter().BuildOpenedValue(source.GetItemName()), true);

        index = index + 1;
        CurrentWriter().WriteLine();
        CurrentWriter().WriteForeachEnd();
        CurrentWriter().WriteLine();
    }

    internal override void RenderItemList(SiteNavModel nav, System.Collections.IList children, string cssClass, BindingEntry source,
        BindingEntry item, BindingEntry label, BindingEntry value, string selectedId, ref int index)
    {
        // Appending cngsuffix gives this level a loop variable name distinct from the source item
        // name. With item name "n", the three levels use "n", "n"+cngsuffix and "n"+cngsmsuffix.
        var loopVar = source.GetItemName() + ResourceKeys.cngsuffix();
        CurrentWriter().WriteLine();
        // The collection is item.GetPath() resolved with enter true and no renaming. An item path
        // without a dot gives the cnempty value as the collection.
        var tmp = ResolveValue(item.GetPath(), ResourceKeys.cnempty(), false, true);
        CurrentWriter().WriteForeachLoop(tmp, loopVar, ResourceKeys.cnstr());
        var items = new ZmHashList();
        ResolveScopedText(item.GetPath(), ResourceKeys.cnempty(), source.GetItemName(), loopVar, false, false);
        // Paths whose first segment is the source item name are rewritten to loopVar, so label and
        // value read the element of this loop. Other prefixes pass through unchanged.
        var labelText = ResolveScopedText(label.GetPath(), ResourceKeys.cnempty(), source.GetItemName(), loopVar, false, false);
        var valueText = ResolveScopedText(value.GetPath(), ResourceKeys.cnempty(), source.GetItemName(), loopVar, false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(loopVar, source.GetFilterValue(), true, false);
        RenderNavItemChild(nav,source,item,label, value, cssClass, index, nameExpr, valueText, labelText, labelText, selectedId, items, CurrentWriter().BuildOpenedValue(loopVar), true);

        // index counts generated blocks, not runtime elements: a call entering with 2 renders with
        // 2 and leaves the caller at 3.
        index = index + 1;
        CurrentWriter().WriteLine();
        CurrentWriter().WriteForeachEnd();
        CurrentWriter().WriteLine();
    }

    internal override void RenderItemListChild(SiteNavModel nav, System.Collections.IList children, string cssClass, BindingEntry source,
        BindingEntry item, BindingEntry label, BindingEntry value, string selectedId, ref int index)
    {
        // The collection path's first segment is rewritten to the middle level's variable (item
        // name plus cngsuffix), so this loop walks a member of each element of the RenderItemList
        // loop.
        var loopVar = source.GetItemName() + ResourceKeys.cngsmsuffix();
        CurrentWriter().WriteLine();
        var tmp = ResolveScopedValue(item.GetPath(), ResourceKeys.cnempty(), source.GetItemName(), source.GetItemName()+ResourceKeys.cngsuffix(), false, true);
        CurrentWriter().WriteForeachLoop(tmp, loopVar, ResourceKeys.cnstr());
        var items = new ZmHashList();
        ResolveScopedText(item.GetPath(), ResourceKeys.cnempty(), source.GetItemName(), loopVar, false, false);
        var labelText = ResolveScopedText(label.GetPath(), ResourceKeys.cnempty(), source.GetItemName(), loopVar, false, false);
        var valueText = ResolveScopedText(value.GetPath(), ResourceKeys.cnempty(), source.GetItemName(), loopVar, false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(loopVar, source.GetFilterValue(), true, false);
        RenderNavItemLeaf(nav,source,item,label, value, cssClass, index, nameExpr, valueText, labelText, labelText, selectedId, items, CurrentWriter().BuildOpenedValue(loopVar), true);

        index = index + 1;
        // Unlike RenderItemList, no line break is written before the loop end.
        CurrentWriter().WriteForeachEnd();
        CurrentWriter().WriteLine();
    }

    /// <summary>
    /// Same steps as RenderHashListSink, except that nameExpr uses juststr false and the block goes
    /// to RenderGroup.
    /// </summary>
    internal override void RenderHashListHtml(GroupDesignModel group, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, string selectedId,
        ref int index)
    {
        CurrentWriter().WriteLine();
        CurrentWriter().WriteForeachLoop(source.GetPath(), source.GetItemName(), ResourceKeys.cnstr());
        var items = new ZmHashList();
        ResolveTargetText(item.GetPath(), item.GetConverterName(), item.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var labelText = ResolveTargetText(label.GetPath(), label.GetConverterName(), label.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var valueText = ResolveTargetText(value.GetPath(), value.GetConverterName(), value.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(source.GetItemName(), source.GetFilterValue(), false, false);
        RenderGroup(group, source, item, label, value, cssClass, index, nameExpr, valueText, labelText, labelText, selectedId, items, CurrentWriter().BuildOpenedValue(source.GetItemName()), true);

        index = index + 1;
        CurrentWriter().WriteLine();
        CurrentWriter().WriteForeachEnd();
        CurrentWriter().WriteLine();
    }

    /// <summary>
    /// Mirrors RenderItemList for group models. Only the juststr flag of nameExpr and the
    /// RenderGroupChild call differ.
    /// </summary>
    internal override void RenderItemListHtml(GroupDesignModel group, System.Collections.IList children, string cssClass, BindingEntry source,
        BindingEntry item, BindingEntry label, BindingEntry value, string selectedId, ref int index)
    {
        var loopVar = source.GetItemName() + ResourceKeys.cngsuffix();
        CurrentWriter().WriteLine();
        var tmp = ResolveValue(item.GetPath(), ResourceKeys.cnempty(), false, true);
        CurrentWriter().WriteForeachLoop(tmp, loopVar, ResourceKeys.cnstr());
        var items = new ZmHashList();
        ResolveScopedText(item.GetPath(), ResourceKeys.cnempty(), source.GetItemName(), loopVar, false, false);
        var labelText = ResolveScopedText(label.GetPath(), ResourceKeys.cnempty(), source.GetItemName(), loopVar, false, false);
        var valueText = ResolveScopedText(value.GetPath(), ResourceKeys.cnempty(), source.GetItemName(), loopVar, false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(loopVar, source.GetFilterValue(), false, false);
        RenderGroupChild(group, source, item, label, value, cssClass, index, nameExpr, valueText, labelText, labelText, selectedId, items, CurrentWriter().BuildOpenedValue(loopVar), true);

        index = index + 1;
        CurrentWriter().WriteLine();
        CurrentWriter().WriteForeachEnd();
        CurrentWriter().WriteLine();
    }

    /// <summary>
    /// Mirrors RenderItemListChild for group models, with the same three-level loop variable naming
    /// and RenderGroupLeaf as the target.
    /// </summary>
    internal override void RenderItemListChildHtml(GroupDesignModel group, System.Collections.IList children, string cssClass, BindingEntry source,
        BindingEntry item, BindingEntry label, BindingEntry value, string selectedId, ref int index)
    {
        var loopVar = source.GetItemName() + ResourceKeys.cngsmsuffix();
        CurrentWriter().WriteLine();
        var tmp = ResolveScopedValue(item.GetPath(), ResourceKeys.cnempty(), source.GetItemName(), source.GetItemName()+ResourceKeys.cngsuffix(), false, true);
        CurrentWriter().WriteForeachLoop(tmp, loopVar, ResourceKeys.cnstr());
        var items = new ZmHashList();
        ResolveScopedText(item.GetPath(), ResourceKeys.cnempty(), source.GetItemName(), loopVar, false, false);
        var labelText = ResolveScopedText(label.GetPath(), ResourceKeys.cnempty(), source.GetItemName(), loopVar, false, false);
        var valueText = ResolveScopedText(value.GetPath(), ResourceKeys.cnempty(), source.GetItemName(), loopVar, false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(loopVar, source.GetFilterValue(), false, false);
        RenderGroupLeaf(group,source,item,label, value, cssClass, index, nameExpr, valueText, labelText, labelText, selectedId, items, CurrentWriter().BuildOpenedValue(loopVar), true);

        index = index + 1;
        CurrentWriter().WriteForeachEnd();
        CurrentWriter().WriteLine();
    }

    /// <summary>
    /// WriteStatement, WriteStatementDirect and WriteStatementCall differ only in the act_synvar
    /// overload they call. index is raised inside the loop after that call.
    /// </summary>
    internal override void RenderPlainHashes(ChartSection chart, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, ref int index)
    {
        // No blank lines are written around this loop, unlike the list methods above. The three
        // chart methods differ only in which render call receives the values.
        CurrentWriter().WriteForeachLoop(source.GetPath(), source.GetItemName(), ResourceKeys.cnstr());
        var itemText = ResolveTargetText(item.GetPath(), item.GetConverterName(), item.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var labelText = ResolveTargetText(label.GetPath(), label.GetConverterName(), label.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var valueText = ResolveTargetText(value.GetPath(), value.GetConverterName(), value.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(source.GetItemName(), source.GetFilterValue(), false, false);
        RenderChartBody(chart, cssClass, index, nameExpr, itemText, valueText, labelText, CurrentWriter().BuildOpenedValue(source.GetItemName()));
        // Raised once per call, so consecutive chart blocks receive consecutive indices.
        index = index + 1;
        CurrentWriter().WriteForeachEnd();
    }

    /// <summary>
    /// Same as RenderPlainHashes, except that the block goes to RenderChartField.
    /// </summary>
    internal override void RenderPlainHashesChild(ChartSection chart, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, ref int index)
    {
        CurrentWriter().WriteForeachLoop(source.GetPath(), source.GetItemName(), ResourceKeys.cnstr());
        var itemText = ResolveTargetText(item.GetPath(), item.GetConverterName(), item.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var labelText = ResolveTargetText(label.GetPath(), label.GetConverterName(), label.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var valueText = ResolveTargetText(value.GetPath(), value.GetConverterName(), value.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(source.GetItemName(), source.GetFilterValue(), false, false);
        RenderChartField(chart, cssClass, index, nameExpr, itemText, valueText, labelText, CurrentWriter().BuildOpenedValue(source.GetItemName()));
        index = index + 1;
        CurrentWriter().WriteForeachEnd();
    }

    /// <summary>
    /// Same as RenderPlainHashes, except that the block goes to RenderChartHeader.
    /// </summary>
    internal override void RenderChartHeaderHashes(ChartSection chart, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, ref int index)
    {
        CurrentWriter().WriteForeachLoop(source.GetPath(), source.GetItemName(), ResourceKeys.cnstr());
        var itemText = ResolveTargetText(item.GetPath(), item.GetConverterName(), item.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var labelText = ResolveTargetText(label.GetPath(), label.GetConverterName(), label.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var valueText = ResolveTargetText(value.GetPath(), value.GetConverterName(), value.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(source.GetItemName(), source.GetFilterValue(), false, false);
        RenderChartHeader(chart, cssClass, index, nameExpr, itemText, valueText, labelText, CurrentWriter().BuildOpenedValue(source.GetItemName()));
        index = index + 1;
        CurrentWriter().WriteForeachEnd();
    }

    internal override void RenderWithFlag(ChartSection chart, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, ref int index, bool asBlock)
    {
        CurrentWriter().WriteForeachLoop(source.GetPath(), source.GetItemName(), ResourceKeys.cnstr());
        var itemText = ResolveTargetText(item.GetPath(), item.GetConverterName(), item.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var labelText = ResolveTargetText(label.GetPath(), label.GetConverterName(), label.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var valueText = ResolveTargetText(value.GetPath(), value.GetConverterName(), value.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(source.GetItemName(), source.GetFilterValue(), false, false);
        // These three values come from fixed keys rather than bindings, with an empty converter
        // and fallback, and they go to RenderChartImage together with asBlock.
        var td = ResolveTargetText(ResourceKeys.cnsyncdatatimeout(), ResourceKeys.cnempty(), ResourceKeys.cnempty(), ResourceKeys.cnempty(), false, false);
        var rc = ResolveTargetText(ResourceKeys.cnsyncdatareconn(), ResourceKeys.cnempty(), ResourceKeys.cnempty(), ResourceKeys.cnempty(), false, false);
        var seq = ResolveTargetText(ResourceKeys.cnsyncdataseqflag(), ResourceKeys.cnempty(), ResourceKeys.cnempty(), ResourceKeys.cnempty(), false, false);
        RenderChartImage(chart, cssClass, index, nameExpr, itemText, valueText, labelText, CurrentWriter().BuildOpenedValue(source.GetItemName()), td,rc,seq, asBlock);
        index = index + 1;
        CurrentWriter().WriteForeachEnd();
    }

    internal override void RenderValueHashes(ConditionFilterModel filter, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, ref int index,
        bool selected)
    {
        // There is no value binding here: only item and label are resolved, and selected is passed
        // through unchanged.
        CurrentWriter().WriteForeachLoop(source.GetPath(), source.GetItemName(), ResourceKeys.cnstr());
        var itemText = ResolveTargetText(item.GetPath(), item.GetConverterName(), item.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var labelText = ResolveTargetText(label.GetPath(), label.GetConverterName(), label.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(source.GetItemName(), source.GetFilterValue(), false, false);
        RenderConditionValue(filter, cssClass, index, nameExpr, itemText, labelText, CurrentWriter().BuildOpenedValue(source.GetItemName()), selected);
        index = index + 1;
        CurrentWriter().WriteForeachEnd();
    }

    internal override void RenderSimpleHashes(ConditionFilterModel filter, BindingEntry source, BindingEntry item, BindingEntry label, ref int index)
    {
        // The same loop without a CSS class. Only the filter, index, name expression, item text
        // and label text reach RenderConditionPanel.
        CurrentWriter().WriteForeachLoop(source.GetPath(), source.GetItemName(), ResourceKeys.cnstr());
        var itemText = ResolveTargetText(item.GetPath(), item.GetConverterName(), item.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var labelText = ResolveTargetText(label.GetPath(), label.GetConverterName(), label.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(source.GetItemName(), source.GetFilterValue(), false, false);
        RenderConditionPanel(filter, index, nameExpr, itemText, labelText);
        index = index + 1;
        CurrentWriter().WriteForeachEnd();
    }

    internal override void RenderConditionHashes(ConditionFilterModel filter, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, BindingEntry state, ref int index)
    {
        CurrentWriter().WriteForeachLoop(source.GetPath(), source.GetItemName(), ResourceKeys.cnstr());
        string pb = ResolveTargetText(item.GetPath(), item.GetConverterName(), item.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        // Label and value are resolved with juststr true and item with false.
        // RenderConditionFilter also receives the raw item name and the label and value target
        // names.
        var n = ResolveTargetText(label.GetPath(), label.GetConverterName(), label.GetFallbackValue(), ResourceKeys.cnempty(), true, false);
        var w = ResolveTargetText(value.GetPath(), value.GetConverterName(), value.GetFallbackValue(), ResourceKeys.cnempty(), true, false);
        // state is optional: null gives an empty value. Every other binding must be non-null.
        var cv = state != null ? ResolveTargetText(state.GetPath(), state.GetConverterName(), state.GetFallbackValue(), ResourceKeys.cnempty(), false, false) : ResourceKeys.cnempty();

        string nameExpr = CurrentWriter().BuildExpressionAlt(source.GetItemName(), source.GetFilterValue(), false, false);

        RenderConditionFilter(filter, cssClass, index, nameExpr, pb, n, w, cv, CurrentWriter().BuildOpenedValue(source.GetItemName()), source.GetItemName(), label.GetTargetName(), value.GetTargetName());
        index = index + 1;
        CurrentWriter().WriteForeachEnd();
    }

    internal override void RenderMappedHashes(ContentDesignModel content, string cssClass, BindingEntry source, BindingEntry item, BindingEntry label, BindingEntry value, BindingEntry state, BindingEntry valueBinding, BindingEntry textBinding, ref int index)
    {
        CurrentWriter().WriteForeachLoop(source.GetPath(), source.GetItemName(), ResourceKeys.cnstr());
        string pb = ResolveTargetText(item.GetPath(), item.GetConverterName(), item.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var n = ResolveTargetText(label.GetPath(), label.GetConverterName(), label.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var w = ResolveTargetText(value.GetPath(), value.GetConverterName(), value.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        // state is optional in the same way as in RenderConditionHashes.
        var cv = state != null ? ResolveTargetText(state.GetPath(), state.GetConverterName(), state.GetFallbackValue(), ResourceKeys.cnempty(), false, false) : ResourceKeys.cnempty();
        string nameExpr = CurrentWriter().BuildExpressionAlt(source.GetItemName(), source.GetFilterValue(), false, false);
        // RenderContent is called with a null context, and in this argument list the value text
        // comes before the label text.
        RenderContent(null, content, cssClass, index, CurrentWriter().BuildOpenedValue(source.GetItemName()), nameExpr, pb, w, n, cv, source, valueBinding, textBinding);
        index = index + 1;
        CurrentWriter().WriteForeachEnd();
    }

    /// <summary>
    /// page.replace方法
    /// </summary>
    internal override void RenderContentOptions(LookupContext context, ContentDesignModel content, string cssClass, int index, string itemName, string itemKey, BindingEntry source, BindingEntry valueBinding, BindingEntry textBinding){
        // Writes a wrapper whose class joins cnposid and content.Order, then one labelled entry
        // per element of the page list. Opening and closing calls are paired in reverse order.
        CurrentWriter().WriteVariantDeclaration(new[]{ResourceKeys.cntabs()});
        CurrentWriter().WriteHeaderOpen();
        CurrentWriter().WriteClassAttribute(new[]{ResourceKeys.cnposid() + content.Order});
        CurrentWriter().WriteIndent();
        // Resolved with enter true. The resulting string is the collection that the loop below
        // walks.
        var cpagename = ResolveTargetText(valueBinding.GetPath(), valueBinding.GetConverterName(), valueBinding.GetFallbackValue(), ResourceKeys.cnempty(),false, true);
        // Both conditions must hold: the expression contains cndbposjoin and the fallback contains
        // cnthispos. When they do, every occurrence of cndbposjoin is replaced by cndbposfor.
        if(cpagename.Contains(ResourceKeys.cndbposjoin()) && valueBinding.GetFallbackValue().Contains(ResourceKeys.cnthispos()))
        {//template.ordb["joins"] => template.ordb.dbpages
            cpagename = cpagename.Replace(ResourceKeys.cndbposjoin(), ResourceKeys.cndbposfor());
        }
        CurrentWriter().WriteForeachLoop(cpagename, valueBinding.GetItemName(),ResourceKeys.cnstr());
        // Resolved after the loop opens, so the text binding can refer to valueBinding's item
        // name.
        var cposname = ResolveTargetText(textBinding.GetPath(), textBinding.GetConverterName(), textBinding.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        CurrentWriter().WriteLabelOpen();
        CurrentWriter().WriteClassAttribute(new[]{ResourceKeys.cndbposendfor() + content.Order});
        // Each entry's class is cndbposendfor plus content.Order. It gets a quoted cndbposends
        // attribute holding the text, then an empty cndbposnull attribute.
        CurrentWriter().WriteQuotedAttribute(ResourceKeys.cndbposends(), cposname, true);
        CurrentWriter().WriteQuotedAttribute(ResourceKeys.cndbposnull(), ResourceKeys.cnempty(),true);
        CurrentWriter().WriteSeparator();
        CurrentWriter().WriteForeachEnd();
        CurrentWriter().WriteHeaderClose();
        CurrentWriter().WriteEmptyVariantDeclaration();
    }

    internal override void RenderScopedHashes(ContainerModel2 container, string key, BindingEntry binding, System.Collections.Generic.Dictionary<string, object> columnDic, ref int rRowIndex){
        // Children are written inside this loop. They get rRowIndex by value, so they see the current
        // count and cannot change it.
        CurrentWriter().WriteForeachLoop(binding.GetPath(), binding.GetItemName(), ResourceKeys.cnstr());
        // VisitChildren receives this generator together with the key, binding, column map and
        // current row index.
        container.VisitChildren(this, key, binding, columnDic, rRowIndex);
        // The increment follows the children, so a call entering with 0 leaves rRowIndex at 1 for
        // the next row.
        rRowIndex = rRowIndex + 1;
        CurrentWriter().WriteForeachEnd();
    }

    //全域模式省略前段结构
    internal override void ApplySelects(string key, params string[] selects){
        string reffrom = ResourceKeys.cnempty();
        //全域模式
        if(string.IsNullOrEmpty(currentClass))
        {
            reffrom = ResourceKeys.cnempty();
        }
        else if(currentClass == ResourceKeys.cnrefb())
        {
            reffrom = ResourceKeys.cnthiscls();
        }
        else
        {
            // For a class name C, the selects are written under C + cnthisclsnobrk + key.
            reffrom = currentClass + ResourceKeys.cnthisclsnobrk();
        }

        // The prefix depends on currentClass: empty gives no prefix, cnrefb gives cnthiscls, and
        // any other value is followed by cnthisclsnobrk. The prefix then precedes key.
        AttrOutput.WritePrefixedSelect(reffrom + key, selects);
    }

    internal override bool IsValueEqual(string projname, string fname, string elementname)
    {
        CurrentWriter().WriteLine();
        // Writes one statement made of the field expression, cnassign, the element text and cneol.
        // It returns true whatever was written.
        CurrentWriter().WriteWrappedText(CurrentWriter().BuildExpressionAlt(projname, fname, false, true) + ResourceKeys.cnassign() + elementname + ResourceKeys.cneol());
        return true;
    }


    internal override bool IsValueDiffers(string pkey, string fname, string pelement)
    {
        CurrentWriter().WriteLine();
        // Same shape as IsValueEqual, with cnarry in place of cnassign.
        CurrentWriter().WriteWrappedText(CurrentWriter().BuildExpressionAlt(pkey, fname, false, true) + ResourceKeys.cnarry() + pelement + ResourceKeys.cneol());
        return true;
    }

    internal override string ReadValue(string pelement, string fname)
    {
        // Only builds the typed expression; nothing is written to the current writer.
        return CurrentWriter().BuildTypedExpression(pelement, fname, true, false);
    }

    internal override bool IsSpecialValue(string projname, string fname)
    {
        CurrentWriter().WriteLine();
        // Writes the typed expression on a new line and returns true. IsValueAllowed writes
        // exactly the same text.
        CurrentWriter().WriteWrappedText(CurrentWriter().BuildTypedExpressionAlt(projname, fname, false, true));
        return true;
    }

    internal override bool IsValueAllowed(string projname, string fname)
    {
        CurrentWriter().WriteLine();
        CurrentWriter().WriteWrappedText(CurrentWriter().BuildTypedExpressionAlt(projname, fname, false, true));
        return true;
    }

    internal override bool ForceDefaultOption()
    {
        CurrentWriter().WriteLine();
        // Closes a span on a new line and always returns true.
        CurrentWriter().WriteSpanClose();
        return true;
    }

    internal override void AfterOptionWritten()
    {
        CurrentWriter().WriteLine();
        // Writes a loop end, so it belongs after a loop opening written earlier on the same
        // current writer.
        CurrentWriter().WriteForeachEnd();
    }
}
