/*
 * Copies a parsed node's HTML into the output unchanged. ProcessNodeAttributes captures the node's
 * outer or inner HTML according to the outer-HTML flag. WriteEmptyHook writes that captured string
 * in place of generated content.
 */
namespace Widgets;

using Core2;
using Core;
using DataAccess;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using HtmlAgilityPack;

internal class RawOutput : ChildContainerModel
{
    internal const string RawOutputLabel = "原样输出组件";

    [SpecialName]
    internal override string GetEmptyValue()
    {
        return ResourceKeys.avzf();
    }

    internal RawOutput()
    {
        SetTagStyle(ModelTagStyle.Raw);
    }

    /// <summary>
    /// Must be set before ProcessNodeAttributes runs; when false, InnerHtml is captured.
    /// </summary>
    private bool useOuterHtml;

    [SpecialName]
    internal bool IsOuterHtml()
    {
        return this.useOuterHtml;
    }

    [SpecialName]
    internal void SetOuterHtml(bool value)
    {
        this.useOuterHtml = value;
    }

    internal override void ReactVargOutCheck(ZmHash hash)
    {
        base.ReactVargOutCheck(hash);
        hash.Set(ResourceKeys.ajsv(),ResourceKeys.bskz());
        hash.Set(ResourceKeys.badi(),ResourceKeys.bafs());
        hash.Set(ResourceKeys.akso(),ResourceKeys.bsla());
    }

    private string content;

    [SpecialName]
    public string GetContent()
    {
        return this.content;
    }

    [SpecialName]
    public void SetContent(string value)
    {
        this.content = value;
    }

    /// <summary>
    /// Does not call the base, so the node's attributes are not applied to this model.
    /// </summary>
    internal override void ProcessNodeAttributes(HtmlNode node, HtmlNodeProcessor processor)
    {
        if (this.IsOuterHtml())
        {
            this.SetContent(node.OuterHtml);
        }
        else
        {
            this.SetContent(node.InnerHtml);
        }
    }

    /// <summary>
    /// Writes only the captured content; base.WriteEmptyHook is not called.
    /// </summary>
    internal override void WriteEmptyHook(UiTransWriter writer, Dictionary<string,object> context)
    {
        writer.WriteString(this.GetContent());
    }
}
