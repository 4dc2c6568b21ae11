/*
 * Input model for a mini-program button. It picks its output tag by target language and writes
 * style, icon and hint through WriteNonEmptyBoundValue. The constructors chain, so every instance
 * starts with the same value text before a label or an event binding is added.
 */
using System.Collections.Generic;
using Core2;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace Containers;

//
// 小程序按钮
//
internal class MiniProgramButton : App.Wrappers.InputModelBase
{
    internal const string TypeLabel = "小程序按钮";

    override internal string GetEmptyValue()
    {
        return ResourceKeys.ascp();
    }

    internal MiniProgramButton()
        : base()
    {
        SetValueText(ResourceKeys.asco());
    }

    internal MiniProgramButton(string label)
        : this()
    {
        Label = label;
    }

    /// <summary>
    /// Chains through the label constructor, so the value text and the label are both set before
    /// the event binding is added.
    /// </summary>
    internal MiniProgramButton(string label, string eventName)
        : this(label)
    {
        base.AddEventBinding(eventName);
    }

    internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> data)
    {
        base.WriteBindAttributes(writer, data);
    }

    override internal string GetTargetTag()
    {
        // WeiXinHtml and UniAppHtml return augz without registering anything. ReactNativeHtml
        // passes bvie through AddModuleOutput and returns that call's result. Every other language
        // registers asco as a component and returns it.
        if (GetTransContext().Language == LanguageType.WeiXinHtml || GetTransContext().Language == LanguageType.UniAppHtml)
        {
            return ResourceKeys.augz();
        }
        if (GetTransContext().Language == LanguageType.ReactNativeHtml)
        {
            return AddModuleOutput(ResourceKeys.bvie());
        }
        RegisterComponent(ResourceKeys.asco());
        return ResourceKeys.asco();
    }

    override internal void WriteMeta(UiTransWriter writer, Dictionary<string, object> data)
    {
        // Style and icon go out here, and the hint goes out in WriteExtra, so the base can place
        // the two groups separately.
        WriteNonEmptyBoundValue(writer, ResourceKeys.ahqd(), Style, data);
        WriteNonEmptyBoundValue(writer, ResourceKeys.bpes(), Icon, data);
    }

    override internal void WriteExtra(UiTransWriter writer, Dictionary<string, object> data)
    {
        WriteNonEmptyBoundValue(writer, ResourceKeys.akoh(), Hint, data);
    }
}
