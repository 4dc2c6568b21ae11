/*
 * Models a rich-text element. It is either rebuilt from a bound content attribute or, when the
 * parsed node matches a particular tag and type attribute, copied out as its original outer HTML.
 * ApplyAttribute chooses between the two by setting the raw flag and storing the HTML. WriteNode
 * then writes that HTML directly instead of the base output.
 */
namespace Models;

using Core2;
using Core;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using HtmlAgilityPack;

internal class RichText2 : BaseModel
{
    internal const string RichTextLabel = "富文本组件";

    [SpecialName]
    internal override string GetEmptyValue()
    {
        return ResourceKeys.avzr();
    }

    internal RichText2()
    {
        SetTagStyle(ModelTagStyle.RichText);
    }

    [SpecialName]
    internal override string GetTargetTag()
    {
        RegisterComponent(ResourceKeys.avdg());
        return ResourceKeys.avdg();
    }

    internal override void ReactVargOutCheck(ZmHash hash)
    {
        base.ReactVargOutCheck(hash);
        hash.Set(ResourceKeys.ajsv(), ResourceKeys.bowg());
        hash.Set(ResourceKeys.badi(), ResourceKeys.bafs());
        hash.Set(ResourceKeys.akso(), ResourceKeys.avzr());
    }

    /// <summary>
    /// Adds one default binding under the bowg group; its attribute name bowh is the one
    /// WriteBindAttributes uses for contentValue.
    /// </summary>
    internal override void AddDefaultBindings(ZmHashList hashList, ZmHash hash)
    {
        base.AddDefaultBindings(hashList,hash);
        string val = ResourceKeys.bowg();
        AddBindingItem(hashList, val,ResourceKeys.bowh(),ResourceKeys.bowi(),ResourceKeys.ahpr(),ResourceKeys.aipx(),ResourceKeys.ajdw());
    }

    internal override void WriteEmptyHook(UiTransWriter writer, Dictionary<string,object> context)
    {
        base.WriteEmptyHook(writer,context);
    }

    /// <summary>
    /// contentValue is written only when ApplyAttribute captured a non-empty value.
    /// </summary>
    internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string,object> context)
    {
        if (!string.IsNullOrEmpty(contentValue))
        {
            WriteBoundAttribute(ResourceKeys.bowh(), contentValue, writer, context);
        }
        base.WriteBindAttributes(writer, context);
    }

    /// <summary>
    /// In raw mode base.WriteNode is not called, so only the stored outer HTML is written.
    /// </summary>
    internal override void WriteNode(UiTransWriter writer, Dictionary<string,object> context)
    {
        if (IsRaw())
        {
            writer.WriteString(GetRichHtml());
        }
        else
        {
            base.WriteNode(writer, context);
        }
    }

    [SpecialName]
    public string GetRichHtml()
    {
        return this.richHtml;
    }

    [SpecialName]
    public void SetRichHtml(string value)
    { 
        this.richHtml = value; 
    }

    private string richHtml;

    [SpecialName]
    internal bool IsRaw()
    {
        return this.isRaw;
    }

    [SpecialName]
    internal void SetRawFlag(bool value)
    {
        this.isRaw = value;
    }

    private bool isRaw = false;

    internal string contentValue;

    /// <summary>
    /// The raw test looks at the node, not at the attribute being applied. For a matching node,
    /// every attribute call sets the flag and stores OuterHtml again, and no attribute reaches
    /// contentValue or base. Otherwise contentValue accepts bowh or ajer, and other attributes go
    /// to base. The auhb lookup falls back to akjy when the node lacks that attribute.
    /// </summary>
    internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor processor)
    {
        if (node.Name== ResourceKeys.ajxi() && node.GetAttributeValue(ResourceKeys.auhb(), ResourceKeys.akjy())== ResourceKeys.avdg())
        {
            SetRawFlag(true);
            SetRichHtml(node.OuterHtml);
        }
        else if (TryMatchAttributeValue(name,value,ref contentValue,ResourceKeys.bowh(), ResourceKeys.ajer()))
        {
        }
        else
        {
            base.ApplyAttribute(name, value, quote, node, processor);
        }
    }
}
