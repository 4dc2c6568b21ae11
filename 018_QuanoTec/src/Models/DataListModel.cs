using Core2;
using App.Codegen;
using Attributes;
using Core;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;

namespace Models;

/// <summary>
/// The base part's fields go first. DataList is nested under awjq.
/// </summary>
internal class DataListModel: CenterPartAttr
{
    internal datalistAttr DataList = new();
    internal override void SaveToJson(JObject owner, PreCompileWrapper options)
    {
        base.SaveToJson(owner, options);

        JsonHelper2.AddAttrAlways(op: options, this.DataList , owner , ResourceKeys.awjq());

    }
    internal override void LoadFromJson(JObject owner, PreCompileWrapper options)
    {
        base.LoadFromJson(owner, options);
        // Uses the same awjq key as SaveToJson. The field initializer value is replaced by the
        // loaded one.
        this.DataList = (datalistAttr)JsonHelper2.GetAttr<datalistAttr>(op: options, owner, ResourceKeys.awjq());
    }


}
