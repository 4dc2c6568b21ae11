using Core2;
using Core;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
using App.Codegen;
using Attributes;
using Containers;

namespace Models;

/// <summary>
/// 用于母版页生成
/// </summary>
internal class MasterModel  : BaseDesignModel
{
    internal HeaderPartModel Header = new();
    internal FooterPartModel Footer = new();

    internal MasterModel()
    {
      this.SetTagStyle(ModelTagStyle.master);

    }
    internal override void SaveBindingsJson(
        JObject owner,
        PreCompileWrapper options)
    {
        base.SaveBindingsJson(owner, options);

        // Header and Footer are written as nested objects under separate keys, after the base
        // model's fields.
        JsonHelper2.AddAttrAlways(options, Header, owner, ResourceKeys.aket());
        JsonHelper2.AddAttrAlways(options, Footer, owner, ResourceKeys.akev());
    }

    internal override void LoadBindingsJson(
        JObject owner,
        PreCompileWrapper options)
    {
        base.LoadBindingsJson(owner, options);

        this.Header  = JsonHelper2.GetAttr<HeaderPartModel>(options, owner, ResourceKeys.aket());
        this.Footer  = JsonHelper2.GetAttr<FooterPartModel>(options, owner, ResourceKeys.akev());

        // If GetAttr returns null for either part, a new empty part is put in its place. This
        // keeps both fields non-null after a load.
        if (this.Header == null)
        {
            this.Header = new HeaderPartModel();
        }

        if (this.Footer == null)
        {
            this.Footer = new FooterPartModel();
        }

        // EnsureOrder runs only after both parts have been assigned and any nulls replaced.
        this.EnsureOrder();

    }

   
}
