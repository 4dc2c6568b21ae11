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
        // Selects the output language before any block is written, so every writer call below
        // produces this output language.
        Language = DallaRen.LanguageType.FitHtml;
    }

    /// <summary>
    /// 写uidata变量
    /// </summary>
    /// <param name="uidata"></param>
    internal void LoadJsonHash(string uidata){
        // Turns the uidata JSON text into a hash before writing it. Parsing is left to JsonHelper.
        Hash = JsonHelper.JsonToHash(uidata);
    }

    /// <summary>
    /// 获得uidata参数
    /// </summary>
    /// <param name="bext">格式XXXX.YY  redis1.adb</param>
    /// <param name="def"></param>
    /// <param name="pknow0">参数前方为page1，转化为pageknow=0</param>
    /// <returns></returns>
    internal string ResolveScopedValue(string bext, string def, string pblock, string pknow0, bool juststr = false, bool enter = false){
        // Only text with a dot counts as an expression. Empty, null or dot-less text returns def
        // unchanged. Split keeps just the first two parts, so "a.b.c" resolves as name "a" and
        // field "b". ".x" passes the check and gives an empty name.
        if(!string.IsNullOrEmpty(bext) && bext.Contains('.'))
        {
            var ss = bext.Split('.');
            var pname = ss[0];
            // Renames the block name to the current loop variable. With pblock "page1" and pknow0
            // "row", "page1.adb" becomes name "row" with field "adb".
            if(pname == pblock)
            {
                pname = pknow0;
            }
            return CurrentWriter().BuildNamedExpression(pname, ss[1], juststr, enter);
        }
        return def;
    }

    /// <summary>
    /// 获得uidata参数
    /// </summary>
    /// <param name="bext">格式XXXX.YY  redis1.adb</param>
    /// <param name="def"></param>
    /// <returns></returns>
    internal string ResolveValue(string bext, string def, bool juststr = false, bool enter = false)
    {
        // Same parsing as ResolveScopedValue but without the block rename, so the first part is
        // used as the name as written.
        if (!string.IsNullOrEmpty(bext) && bext.Contains('.'))
        {
            var ss = bext.Split('.');
            return CurrentWriter().BuildNamedExpression(ss[0], ss[1], juststr, enter);
        }
        return def;
    }

    /// <summary>
    /// 获得uidata参数
    /// </summary>
    /// <param name="bext">格式XXXX.YY  redis1.adb</param>
    /// <param name="def"></param>
    /// <param name="pknow0">参数前方为page1，转化为pageknow=0</param>
    /// <returns></returns>
    internal string ResolveScopedText(string bext, string def, string pblock, string pknow0, bool juststr = false, bool enter = false){
        // Same rename rule as ResolveScopedValue, but the result is built with BuildExpressionAlt
        // instead of BuildNamedExpression.
        if(!string.IsNullOrEmpty(bext) && bext.Contains('.'))
        {
            var ss = bext.Split('.');
            var pname = ss[0];
            if(pname == pblock)
            {
                pname = pknow0;
            }
            return CurrentWriter().BuildExpressionAlt(pname, ss[1], juststr, enter);
        }
        return def;
    }

    /// <summary>
    /// 获得uidata参数
    /// </summary>
    /// <param name="def"></param>
    /// <returns></returns>
    internal override string ResolveTarget(LookupContext gext, string kext, string pblock, string pknow0, string def, bool juststr = false, bool enter = false)
    {
        if(!string.IsNullOrEmpty(kext) && kext.Contains('.'))
        {
            //kext数据格式 current.userid
            var ss = kext.Split('.');
            bool isnint = false;
            // pblock must itself contain a dot, so its second part always exists. Only that second
            // part is lower-cased before the comparison with cnint.
            if(!string.IsNullOrEmpty(pblock) && pblock.Contains('.') && pblock.Split('.')[1].ToLower() == ResourceKeys.cnint())
            {
                //页面参数pblock数据格式 target.int
                isnint = true;
            }

            // A non-empty label outranks every other case, including a required hash target below.
            if(gext != null && !string.IsNullOrEmpty(gext.Label()))
            {
                //(user1.userid,target,tt.userid,tt)
                if(isnint)
                {
                    //ss[0]=user1 ss[1]=userid pblock的参数类型为int
                    return CurrentWriter().BuildCompositeExpressionTail(ss[0], ss[1], gext.Label(), juststr, enter);
                }
                else
                {
                    //(user1.userid,target,tt.userid,tt) 以ss[1]='userid'为实际pget的参数
                    return CurrentWriter().BuildCompositeExpressionAlt(ss[0], ss[1], gext.Label(), juststr, enter);
                }
            }
            //内指直接变量：repl=tt
            if (gext != null && gext.isRequired && gext.Target() != null && gext.Target() is ZmHash)
            {
                //内指变量
                return ResolveHashValue((ZmHash)gext.Target(), gext.Path(), kext, def);
            }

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
    private string ResolveHashValue(ZmHash list, string extname, string kext, string def){
        // Gives def for text without a dot and for an empty hash.
        if(!string.IsNullOrEmpty(kext) && kext.Contains('.'))
        {
            //kext数据格式 current.userid
            var ss = kext.Split('.');
            ZmHash temp;
            // The passed hash is used only when the first part equals extname. Any other name is
            // looked up in the global hash.
            if(ss[0] == extname)
            {
                temp = list;
            }
            else
            {
                temp = Hash.GetHashValue(ss[0]);
            }
            if(temp.Count > 0)
            {
                return temp.GetStringValue(ss[1]);
            }
        }
        return def;
    }

    /// <summary>
    /// Step order matters. The loop opens first, then the bindings are resolved and the sync data
    /// is written inside it. scnt is raised after the call, so this block uses the incoming number
    /// and the next block gets the following one.
    /// </summary>
    internal override void RenderHashListSink(SiteNavModel lifeclass, string key, BindingEntry spname, BindingEntry kpblock, BindingEntry kpknow0, BindingEntry kname, string ks,
        ref int scnt)
    {
        CurrentWriter().WriteLine();
        CurrentWriter().WriteForeachLoop(spname.GetPath(), spname.GetItemName(), ResourceKeys.cnstr());
        var items = new ZmHashList();
        ResolveTargetText(kpblock.GetPath(), kpblock.GetConverterName(), kpblock.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cfknow = ResolveTargetText(kpknow0.GetPath(), kpknow0.GetConverterName(), kpknow0.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cfpos = ResolveTargetText(kname.GetPath(), kname.GetConverterName(), kname.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        // The Block variants build this filter expression with juststr true. The Plain variants
        // pass false.
        var nameExpr = CurrentWriter().BuildExpressionAlt(spname.GetItemName(), spname.GetFilterValue(), true, false);
        RenderNavItem(lifeclass,spname,kpblock,kpknow0, kname, key, scnt, nameExpr, cfpos, cfknow, cfknow, ks, items, CurrentWriter().BuildOpenedValue(spname.GetItemName()), true);

        scnt = scnt + 1;
        CurrentWriter().WriteLine();
        CurrentWriter().WriteForeachEnd();
        CurrentWriter().WriteLine();
    }

    internal override void RenderItemList(SiteNavModel lifeclass, System.Collections.IList keys, string classname, BindingEntry spname,
        BindingEntry advstr, BindingEntry kpknow0, BindingEntry kname, string ks, ref int scnt)
    {
        // The list loop variable is the item name plus cngsuffix. WriteListItemBlock and
        // WriteListItemPlain resolve their source against this same name, so their output only
        // works nested inside this loop.
        var classtmp = spname.GetItemName() + ResourceKeys.cngsuffix();
        CurrentWriter().WriteLine();
        // The loop source is resolved with enter true. The other bindings in the block use false.
        var tmp = ResolveValue(advstr.GetPath(), ResourceKeys.cnempty(), false, true);
        CurrentWriter().WriteForeachLoop(tmp, classtmp, ResourceKeys.cnstr());
        var items = new ZmHashList();
        ResolveScopedText(advstr.GetPath(), ResourceKeys.cnempty(), spname.GetItemName(), classtmp, false, false);
        // These bindings are resolved against the list loop variable, so paths that start with the
        // item name point at the current element.
        var cfknow = ResolveScopedText(kpknow0.GetPath(), ResourceKeys.cnempty(), spname.GetItemName(), classtmp, false, false);
        var cfpos = ResolveScopedText(kname.GetPath(), ResourceKeys.cnempty(), spname.GetItemName(), classtmp, false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(classtmp, spname.GetFilterValue(), true, false);
        RenderNavItemChild(lifeclass,spname,advstr,kpknow0, kname, classname, scnt, nameExpr, cfpos, cfknow, cfknow, ks, items, CurrentWriter().BuildOpenedValue(classtmp), true);

        scnt = scnt + 1;
        CurrentWriter().WriteLine();
        CurrentWriter().WriteForeachEnd();
        CurrentWriter().WriteLine();
    }

    internal override void RenderItemListChild(SiteNavModel lifeclass, System.Collections.IList keys, string classname, BindingEntry spname,
        BindingEntry advstr, BindingEntry kpknow0, BindingEntry kname, string ks, ref int scnt)
    {
        // The nested item variable uses cngsmsuffix so it stays distinct from the enclosing list
        // variable that carries cngsuffix.
        var classtmp = spname.GetItemName() + ResourceKeys.cngsmsuffix();
        CurrentWriter().WriteLine();
        // The item name is renamed to the outer list variable, so the source path reads from the
        // enclosing loop's current element.
        var tmp = ResolveScopedValue(advstr.GetPath(), ResourceKeys.cnempty(), spname.GetItemName(), spname.GetItemName()+ResourceKeys.cngsuffix(), false, true);
        CurrentWriter().WriteForeachLoop(tmp, classtmp, ResourceKeys.cnstr());
        var items = new ZmHashList();
        ResolveScopedText(advstr.GetPath(), ResourceKeys.cnempty(), spname.GetItemName(), classtmp, false, false);
        var cfknow = ResolveScopedText(kpknow0.GetPath(), ResourceKeys.cnempty(), spname.GetItemName(), classtmp, false, false);
        var cfpos = ResolveScopedText(kname.GetPath(), ResourceKeys.cnempty(), spname.GetItemName(), classtmp, false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(classtmp, spname.GetFilterValue(), true, false);
        RenderNavItemLeaf(lifeclass,spname,advstr,kpknow0, kname, classname, scnt, nameExpr, cfpos, cfknow, cfknow, ks, items, CurrentWriter().BuildOpenedValue(classtmp), true);

        scnt = scnt + 1;
        // Unlike the list and record blocks, no blank line is written before the loop closes.
        CurrentWriter().WriteForeachEnd();
        CurrentWriter().WriteLine();
    }

    /// <summary>
    /// Matches WriteRecordBlock except for the model type and the juststr flag on the filter
    /// expression.
    /// </summary>
    internal override void RenderHashListHtml(GroupDesignModel lifeclass, string key, BindingEntry spname, BindingEntry kpblock, BindingEntry kpknow0, BindingEntry kname, string ks,
        ref int scnt)
    {
        CurrentWriter().WriteLine();
        CurrentWriter().WriteForeachLoop(spname.GetPath(), spname.GetItemName(), ResourceKeys.cnstr());
        var items = new ZmHashList();
        ResolveTargetText(kpblock.GetPath(), kpblock.GetConverterName(), kpblock.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cfknow = ResolveTargetText(kpknow0.GetPath(), kpknow0.GetConverterName(), kpknow0.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cfpos = ResolveTargetText(kname.GetPath(), kname.GetConverterName(), kname.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(spname.GetItemName(), spname.GetFilterValue(), false, false);
        RenderGroup(lifeclass, spname, kpblock, kpknow0, kname, key, scnt, nameExpr, cfpos, cfknow, cfknow, ks, items, CurrentWriter().BuildOpenedValue(spname.GetItemName()), true);

        scnt = scnt + 1;
        CurrentWriter().WriteLine();
        CurrentWriter().WriteForeachEnd();
        CurrentWriter().WriteLine();
    }

    internal override void RenderItemListHtml(GroupDesignModel lifeclass, System.Collections.IList keys, string classname, BindingEntry spname,
        BindingEntry advstr, BindingEntry kpknow0, BindingEntry kname, string ks, ref int scnt)
    {
        var classtmp = spname.GetItemName() + ResourceKeys.cngsuffix();
        CurrentWriter().WriteLine();
        var tmp = ResolveValue(advstr.GetPath(), ResourceKeys.cnempty(), false, true);
        CurrentWriter().WriteForeachLoop(tmp, classtmp, ResourceKeys.cnstr());
        var items = new ZmHashList();
        ResolveScopedText(advstr.GetPath(), ResourceKeys.cnempty(), spname.GetItemName(), classtmp, false, false);
        var cfknow = ResolveScopedText(kpknow0.GetPath(), ResourceKeys.cnempty(), spname.GetItemName(), classtmp, false, false);
        var cfpos = ResolveScopedText(kname.GetPath(), ResourceKeys.cnempty(), spname.GetItemName(), classtmp, false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(classtmp, spname.GetFilterValue(), false, false);
        RenderGroupChild(lifeclass, spname, advstr, kpknow0, kname, classname, scnt, nameExpr, cfpos, cfknow, cfknow, ks, items, CurrentWriter().BuildOpenedValue(classtmp), true);

        scnt = scnt + 1;
        CurrentWriter().WriteLine();
        CurrentWriter().WriteForeachEnd();
        CurrentWriter().WriteLine();
    }

    internal override void RenderItemListChildHtml(GroupDesignModel lifeclass, System.Collections.IList keys, string classname, BindingEntry spname,
        BindingEntry advstr, BindingEntry kpknow0, BindingEntry kname, string ks, ref int scnt)
    {
        var classtmp = spname.GetItemName() + ResourceKeys.cngsmsuffix();
        CurrentWriter().WriteLine();
        var tmp = ResolveScopedValue(advstr.GetPath(), ResourceKeys.cnempty(), spname.GetItemName(), spname.GetItemName()+ResourceKeys.cngsuffix(), false, true);
        CurrentWriter().WriteForeachLoop(tmp, classtmp, ResourceKeys.cnstr());
        var items = new ZmHashList();
        ResolveScopedText(advstr.GetPath(), ResourceKeys.cnempty(), spname.GetItemName(), classtmp, false, false);
        var cfknow = ResolveScopedText(kpknow0.GetPath(), ResourceKeys.cnempty(), spname.GetItemName(), classtmp, false, false);
        var cfpos = ResolveScopedText(kname.GetPath(), ResourceKeys.cnempty(), spname.GetItemName(), classtmp, false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(classtmp, spname.GetFilterValue(), false, false);
        RenderGroupLeaf(lifeclass,spname,advstr,kpknow0, kname, classname, scnt, nameExpr, cfpos, cfknow, cfknow, ks, items, CurrentWriter().BuildOpenedValue(classtmp), true);

        scnt = scnt + 1;
        CurrentWriter().WriteForeachEnd();
        CurrentWriter().WriteLine();
    }

    /// <summary>
    /// WriteStatement, WriteStatementDirect and WriteStatementCall differ only in the act_synvar
    /// overload they call. sclk is raised inside the loop after that call.
    /// </summary>
    internal override void RenderPlainHashes(ChartSection seclass, string key, BindingEntry spname, BindingEntry kpblock, BindingEntry kpknow0, BindingEntry kname, ref int sclk)
    {
        CurrentWriter().WriteForeachLoop(spname.GetPath(), spname.GetItemName(), ResourceKeys.cnstr());
        var cfpblock = ResolveTargetText(kpblock.GetPath(), kpblock.GetConverterName(), kpblock.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cfknow = ResolveTargetText(kpknow0.GetPath(), kpknow0.GetConverterName(), kpknow0.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cfpos = ResolveTargetText(kname.GetPath(), kname.GetConverterName(), kname.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(spname.GetItemName(), spname.GetFilterValue(), false, false);
        RenderChartBody(seclass, key, sclk, nameExpr, cfpblock, cfpos, cfknow, CurrentWriter().BuildOpenedValue(spname.GetItemName()));
        sclk = sclk + 1;
        CurrentWriter().WriteForeachEnd();
    }

    internal override void RenderPlainHashesChild(ChartSection seclass, string key, BindingEntry spname, BindingEntry kpblock, BindingEntry kpknow0, BindingEntry kname, ref int sclk)
    {
        CurrentWriter().WriteForeachLoop(spname.GetPath(), spname.GetItemName(), ResourceKeys.cnstr());
        var cfpblock = ResolveTargetText(kpblock.GetPath(), kpblock.GetConverterName(), kpblock.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cfknow = ResolveTargetText(kpknow0.GetPath(), kpknow0.GetConverterName(), kpknow0.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cfpos = ResolveTargetText(kname.GetPath(), kname.GetConverterName(), kname.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(spname.GetItemName(), spname.GetFilterValue(), false, false);
        RenderChartField(seclass, key, sclk, nameExpr, cfpblock, cfpos, cfknow, CurrentWriter().BuildOpenedValue(spname.GetItemName()));
        sclk = sclk + 1;
        CurrentWriter().WriteForeachEnd();
    }

    internal override void RenderChartHeaderHashes(ChartSection seclass, string key, BindingEntry spname, BindingEntry kpblock, BindingEntry kpknow0, BindingEntry kname, ref int sclk)
    {
        CurrentWriter().WriteForeachLoop(spname.GetPath(), spname.GetItemName(), ResourceKeys.cnstr());
        var cfpblock = ResolveTargetText(kpblock.GetPath(), kpblock.GetConverterName(), kpblock.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cfknow = ResolveTargetText(kpknow0.GetPath(), kpknow0.GetConverterName(), kpknow0.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cfpos = ResolveTargetText(kname.GetPath(), kname.GetConverterName(), kname.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(spname.GetItemName(), spname.GetFilterValue(), false, false);
        RenderChartHeader(seclass, key, sclk, nameExpr, cfpblock, cfpos, cfknow, CurrentWriter().BuildOpenedValue(spname.GetItemName()));
        sclk = sclk + 1;
        CurrentWriter().WriteForeachEnd();
    }

    internal override void RenderWithFlag(ChartSection seclass, string key, BindingEntry spname, BindingEntry kpblock, BindingEntry kpknow0, BindingEntry kname, ref int sclk, bool wait)
    {
        CurrentWriter().WriteForeachLoop(spname.GetPath(), spname.GetItemName(), ResourceKeys.cnstr());
        var cfpblock = ResolveTargetText(kpblock.GetPath(), kpblock.GetConverterName(), kpblock.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cfknow = ResolveTargetText(kpknow0.GetPath(), kpknow0.GetConverterName(), kpknow0.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cfpos = ResolveTargetText(kname.GetPath(), kname.GetConverterName(), kname.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(spname.GetItemName(), spname.GetFilterValue(), false, false);
        // Timeout, reconnect and sequence flag come from fixed keys, with no converter and no
        // fallback.
        var td = ResolveTargetText(ResourceKeys.cnsyncdatatimeout(), ResourceKeys.cnempty(), ResourceKeys.cnempty(), ResourceKeys.cnempty(), false, false);
        var rc = ResolveTargetText(ResourceKeys.cnsyncdatareconn(), ResourceKeys.cnempty(), ResourceKeys.cnempty(), ResourceKeys.cnempty(), false, false);
        var seq = ResolveTargetText(ResourceKeys.cnsyncdataseqflag(), ResourceKeys.cnempty(), ResourceKeys.cnempty(), ResourceKeys.cnempty(), false, false);
        RenderChartImage(seclass, key, sclk, nameExpr, cfpblock, cfpos, cfknow, CurrentWriter().BuildOpenedValue(spname.GetItemName()), td,rc,seq, wait);
        sclk = sclk + 1;
        CurrentWriter().WriteForeachEnd();
    }

    internal override void RenderValueHashes(ConditionFilterModel lifeclass, string key, BindingEntry spname, BindingEntry kpblock, BindingEntry kname, ref int sclk,
        bool wait)
    {
        CurrentWriter().WriteForeachLoop(spname.GetPath(), spname.GetItemName(), ResourceKeys.cnstr());
        var cfpblock = ResolveTargetText(kpblock.GetPath(), kpblock.GetConverterName(), kpblock.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cfpos = ResolveTargetText(kname.GetPath(), kname.GetConverterName(), kname.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(spname.GetItemName(), spname.GetFilterValue(), false, false);
        // This overload takes no pageknow value, unlike the chart variant.
        RenderConditionValue(lifeclass, key, sclk, nameExpr, cfpblock, cfpos, CurrentWriter().BuildOpenedValue(spname.GetItemName()), wait);
        sclk = sclk + 1;
        CurrentWriter().WriteForeachEnd();
    }

    internal override void RenderSimpleHashes(ConditionFilterModel lifeclass, BindingEntry spname, BindingEntry kpblock, BindingEntry kname, ref int sclk)
    {
        CurrentWriter().WriteForeachLoop(spname.GetPath(), spname.GetItemName(), ResourceKeys.cnstr());
        var cfpblock = ResolveTargetText(kpblock.GetPath(), kpblock.GetConverterName(), kpblock.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cfpos = ResolveTargetText(kname.GetPath(), kname.GetConverterName(), kname.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var nameExpr = CurrentWriter().BuildExpressionAlt(spname.GetItemName(), spname.GetFilterValue(), false, false);
        RenderConditionPanel(lifeclass, sclk, nameExpr, cfpblock, cfpos);
        sclk = sclk + 1;
        CurrentWriter().WriteForeachEnd();
    }

    internal override void RenderConditionHashes(ConditionFilterModel lifeclass, string key, BindingEntry spname, BindingEntry kpblock, BindingEntry nullpos, BindingEntry wordpos, BindingEntry valuepos, ref int sclk)
    {
        CurrentWriter().WriteForeachLoop(spname.GetPath(), spname.GetItemName(), ResourceKeys.cnstr());
        string pb = ResolveTargetText(kpblock.GetPath(), kpblock.GetConverterName(), kpblock.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        // Here the null and word positions are resolved with juststr true. WriteExtendedBlock
        // resolves them with false.
        var n = ResolveTargetText(nullpos.GetPath(), nullpos.GetConverterName(), nullpos.GetFallbackValue(), ResourceKeys.cnempty(), true, false);
        var w = ResolveTargetText(wordpos.GetPath(), wordpos.GetConverterName(), wordpos.GetFallbackValue(), ResourceKeys.cnempty(), true, false);
        // valuepos is optional: null gives an empty value. Every other binding must be non-null.
        var cv = valuepos != null ? ResolveTargetText(valuepos.GetPath(), valuepos.GetConverterName(), valuepos.GetFallbackValue(), ResourceKeys.cnempty(), false, false) : ResourceKeys.cnempty();

        string nameExpr = CurrentWriter().BuildExpressionAlt(spname.GetItemName(), spname.GetFilterValue(), false, false);

        // Besides the resolved expressions, the raw item name and the target names of the null and
        // word bindings are passed on.
        RenderConditionFilter(lifeclass, key, sclk, nameExpr, pb, n, w, cv, CurrentWriter().BuildOpenedValue(spname.GetItemName()), spname.GetItemName(), nullpos.GetTargetName(), wordpos.GetTargetName());
        sclk = sclk + 1;
        CurrentWriter().WriteForeachEnd();
    }

    internal override void RenderMappedHashes(ContentDesignModel lifeclass, string key, BindingEntry spname, BindingEntry kpblock, BindingEntry nullpos, BindingEntry wordpos, BindingEntry valuepos, BindingEntry extpos, BindingEntry subpos, ref int sclk)
    {
        CurrentWriter().WriteForeachLoop(spname.GetPath(), spname.GetItemName(), ResourceKeys.cnstr());
        string pb = ResolveTargetText(kpblock.GetPath(), kpblock.GetConverterName(), kpblock.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var n = ResolveTargetText(nullpos.GetPath(), nullpos.GetConverterName(), nullpos.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var w = ResolveTargetText(wordpos.GetPath(), wordpos.GetConverterName(), wordpos.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        var cv = valuepos != null ? ResolveTargetText(valuepos.GetPath(), valuepos.GetConverterName(), valuepos.GetFallbackValue(), ResourceKeys.cnempty(), false, false) : ResourceKeys.cnempty();
        string nameExpr = CurrentWriter().BuildExpressionAlt(spname.GetItemName(), spname.GetFilterValue(), false, false);
        // The first argument is always null here.
        RenderContent(null, lifeclass, key, sclk, CurrentWriter().BuildOpenedValue(spname.GetItemName()), nameExpr, pb, w, n, cv, spname, extpos, subpos);
        sclk = sclk + 1;
        CurrentWriter().WriteForeachEnd();
    }

    /// <summary>
    /// page.replace方法
    /// </summary>
    internal override void RenderContentOptions(LookupContext lifeclass, ContentDesignModel ffordb, string ffjs, int index, string current, string original, BindingEntry attstkpos, BindingEntry pagename, BindingEntry posname){
        // Writes a header whose class ends with the model's Order, so each section on a page gets
        // its own class. Inside it is a loop over the page list with one label per entry.
        CurrentWriter().WriteVariantDeclaration(new[]{ResourceKeys.cntabs()});
        CurrentWriter().WriteHeaderOpen();
        CurrentWriter().WriteClassAttribute(new[]{ResourceKeys.cnposid() + ffordb.Order});
        CurrentWriter().WriteIndent();
        // The page list expression is resolved with enter true, because it becomes a loop source.
        var cpagename = ResolveTargetText(pagename.GetPath(), pagename.GetConverterName(), pagename.GetFallbackValue(), ResourceKeys.cnempty(),false, true);
        // Both conditions must hold. A join expression whose fallback lacks the this-position
        // marker is left unchanged.
        if(cpagename.Contains(ResourceKeys.cndbposjoin()) && pagename.GetFallbackValue().Contains(ResourceKeys.cnthispos()))
        {//template.ordb["joins"] => template.ordb.dbpages
            cpagename = cpagename.Replace(ResourceKeys.cndbposjoin(), ResourceKeys.cndbposfor());
        }
        CurrentWriter().WriteForeachLoop(cpagename, pagename.GetItemName(),ResourceKeys.cnstr());
        var cposname = ResolveTargetText(posname.GetPath(), posname.GetConverterName(), posname.GetFallbackValue(), ResourceKeys.cnempty(), false, false);
        CurrentWriter().WriteLabelOpen();
        CurrentWriter().WriteClassAttribute(new[]{ResourceKeys.cndbposendfor() + ffordb.Order});
        // The label stores the resolved position name and an empty null attribute. Both are
        // quoted.
        CurrentWriter().WriteQuotedAttribute(ResourceKeys.cndbposends(), cposname, true);
        CurrentWriter().WriteQuotedAttribute(ResourceKeys.cndbposnull(), ResourceKeys.cnempty(),true);
        CurrentWriter().WriteSeparator();
        // The closes mirror the opens: the loop ends before the header and the variant declaration
        // are closed.
        CurrentWriter().WriteForeachEnd();
        CurrentWriter().WriteHeaderClose();
        CurrentWriter().WriteEmptyVariantDeclaration();
    }

    internal override void RenderScopedHashes(ContainerModel2 lifeclass, string key, BindingEntry bfor, System.Collections.Generic.Dictionary<string, object> ftmp, ref int ffors){
        // Children are written inside this loop. They get ffors by value, so they see the current
        // count and cannot change it.
        CurrentWriter().WriteForeachLoop(bfor.GetPath(), bfor.GetItemName(), ResourceKeys.cnstr());
        lifeclass.VisitChildren(this, key, bfor, ftmp, ffors);
        ffors = ffors + 1;
        CurrentWriter().WriteForeachEnd();
    }

    //全域模式省略前段结构
    internal override void ApplySelects(string exp, params string[] selects){
        // Three prefix cases for the select. No current class gives no prefix. The cnrefb class
        // gives cnthiscls. Any other class name gets cnthisclsnobrk appended.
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
            reffrom = currentClass + ResourceKeys.cnthisclsnobrk();
        }

        // The select goes to ClassWriter, not to the current writer on the stack.
        AttrOutput.WritePrefixedSelect(reffrom + exp, selects);
    }

    internal override bool IsValueEqual(string projname, string fname, string elementname)
    {
        CurrentWriter().WriteLine();
        // Builds target, assign marker, element and end-of-line. WriteAssignLine is the same
        // except it uses the cnarry marker. Both always return true.
        CurrentWriter().WriteWrappedText(CurrentWriter().BuildExpressionAlt(projname, fname, false, true) + ResourceKeys.cnassign() + elementname + ResourceKeys.cneol());
        return true;
    }


    internal override bool IsValueDiffers(string pkey, string fname, string pelement)
    {
        CurrentWriter().WriteLine();
        CurrentWriter().WriteWrappedText(CurrentWriter().BuildExpressionAlt(pkey, fname, false, true) + ResourceKeys.cnarry() + pelement + ResourceKeys.cneol());
        return true;
    }

    internal override string ReadValue(string pelement, string fname)
    {
        // Returns the expression text and writes nothing.
        return CurrentWriter().BuildTypedExpression(pelement, fname, true, false);
    }

    /// <summary>
    /// Same output as WriteStatementLine.
    /// </summary>
    internal override bool IsSpecialValue(string projname, string fname)
    {
        CurrentWriter().WriteLine();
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
        // Closes a span opened by other code. Opens and closes must stay paired.
        CurrentWriter().WriteSpanClose();
        return true;
    }

    /// <summary>
    /// Closes a loop opened elsewhere, so each call needs exactly one matching open.
    /// </summary>
    internal override void AfterOptionWritten()
    {
        CurrentWriter().WriteLine();
        CurrentWriter().WriteForeachEnd();
    }
}
