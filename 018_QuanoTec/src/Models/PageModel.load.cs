/*
 * Reads every PageModel field back from JSON under the same key that SaveBindingsJson writes it
 * with, after the base model's fields. Each nested LabelAttr and the LayoutAttr replace their
 * initial instances with what GetAttr returns.
 */
using Core2;
using Core;
using Attributes;
using App.Codegen;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
namespace Models;
partial class PageModel
{
    internal override void LoadBindingsJson(JObject owner,PreCompileWrapper options)
    {
        base.LoadBindingsJson(owner, options);
        this.Content = JsonHelper2.GetString(options, owner, ResourceKeys.ajer());
        this.Header = JsonHelper2.GetAttr<LabelAttr>(options, owner, ResourceKeys.bpab());
        this.Footer = JsonHelper2.GetAttr<LabelAttr>(options, owner, ResourceKeys.bpjk());
        this.Layout3 = JsonHelper2.GetAttr<LayoutAttr>(options, owner, ResourceKeys.bpjl());
        this.Heading = JsonHelper2.GetString(options, owner, ResourceKeys.bpjm());
        this.Subtitle = JsonHelper2.GetString(options, owner, ResourceKeys.bpjn());
        this.Link = JsonHelper2.GetString(options, owner, ResourceKeys.bpjo());
        this.Mode = JsonHelper2.GetInt(options, owner, ResourceKeys.bjuy());
        this.Total = JsonHelper2.GetInt(options, owner, ResourceKeys.bkcm());
        this.Limit = JsonHelper2.GetInt(options, owner, ResourceKeys.bpjp());
        // The list is saved with AddList but read with GetIntList, which rebuilds a List<int>
        // under the same bpac key.
        this.Items6 = JsonHelper2.GetIntList(options, owner, ResourceKeys.bpac());
    }


}
