/*
 * Extends a centre-part attribute with one nested datalistAttr, saved and loaded as a whole under
 * a single key after the base fields. The field starts as a new instance and is replaced on load
 * by the object that GetAttr returns.
 */
using Core2;
using App.Codegen;
using Attributes;
using Core;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;

namespace Models;

internal class DataListModel: CenterPartAttr
{
    internal datalistAttr DataList = new();
    internal override void SaveBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.SaveBindingsJson(owner, options);

        JsonHelper2.AddAttrAlways(options, this.DataList , owner , ResourceKeys.awjq());

    }
    internal override void LoadBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.LoadBindingsJson(owner, options);
        this.DataList = JsonHelper2.GetAttr<datalistAttr>(options, owner, ResourceKeys.awjq());
    }


}
