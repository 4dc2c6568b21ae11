/*
 * Model for a web view element whose tag and bind-attribute names depend on the target.
 * GetTargetTag returns one tag for native targets and another for all others. WriteAttribute maps
 * between the ajxa and ajxu bind keys, so WeiXin output carries the ajxu form and other targets
 * carry the ajxa form. ReactVargOutCheck adds three fixed pairs to the hash after the base has
 * filled it.
 */
using System.Collections.Generic;
using Core2;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Models;

//
// web组件
//
internal class WebViewComponent : BaseModel
{
    internal const string TypeLabel = "webview组件";

    override internal string GetEmptyValue()
    {
        return ResourceKeys.avyq();
    }

    internal WebViewComponent()
        : base()
    {
        SetTagStyle(ModelTagStyle.WebView);
    }

    override internal string GetTargetTag()
    {
        // The native flag is the only switch here: any target not flagged native gets the avrg
        // tag.
        if (GetTransContext().IsNativeHtml)
        {
            return ResourceKeys.bjsg();//真实WebView
        }
        return ResourceKeys.avrg();//自定义webview
    }

    internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> data)
    {
        base.WriteBindAttributes(writer, data);
    }

    internal override void WriteAttribute(string name, string value, UiTransWriter writer, Dictionary<string, object> data, AttributeValueQuote quote = AttributeValueQuote.SingleQuote)
    {
        // The two checks run in order. A name matching ajxa is rewritten to ajxu only for WeiXin.
        // A name matching ajxu is rewritten to ajxa for every other target. Any other name goes to
        // the base unchanged. Only the name text is replaced; the value and the quote are passed
        // through as given.
        if (IsBindKey(name, ResourceKeys.ajxa()))
        {
            if (GetTransContext().IsWeiXinHtml)
            {
                base.WriteAttribute(name.Replace(ResourceKeys.ajxa(), ResourceKeys.ajxu()), value, writer, data, quote);
                return;
            }
            base.WriteAttribute(name, value, writer, data, quote);
            return;
        }
        if (IsBindKey(name, ResourceKeys.ajxu()))
        {
            if (GetTransContext().IsWeiXinHtml)
            {
                base.WriteAttribute(name, value, writer, data, quote);
                return;
            }
            base.WriteAttribute(name.Replace(ResourceKeys.ajxu(), ResourceKeys.ajxa()), value, writer, data, quote);
            return;
        }

        base.WriteAttribute(name, value, writer, data, quote);
    }

    internal override void ReactVargOutCheck(ZmHash hash)
    {
        // The base entries are set first, then the three fixed key/value pairs for this component.
        base.ReactVargOutCheck(hash);
        hash.Set(ResourceKeys.ajsv(), ResourceKeys.bowj());
        hash.Set(ResourceKeys.badi(), ResourceKeys.bafs());
        hash.Set(ResourceKeys.akso(), ResourceKeys.bowk());
    }
}
