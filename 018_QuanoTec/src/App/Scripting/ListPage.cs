/*
 * A page container with no fields of its own, so save and load only defer to PageContainer. It
 * renders one fixed class and uses that same key as its tag name. After the base render step it
 * adds the route name and the lower-case enabled flag as attributes. GetShared fetches a model
 * from the registry by key and casts it.
 */
using System;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using App.Codegen;
using Core;
using Core2;
namespace App.Scripting
{
    internal class ListPage : Containers.PageContainer
    {
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);
        }
        internal override void RenderClassesAndItems(HtmlPageWriter i)
        {
            // Base is not called, so this single class replaces the inherited class list instead
            // of adding to it.
            i.CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.avuh() });
        }
        internal override string GetTagName()
        {
            return ResourceKeys.avuh();
        }

        internal override void OnRenderAfter(HtmlPageWriter c)
        {
            base.OnRenderAfter(c);
            c.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bviw(), RouteName, true);
            c.CurrentWriter().WriteQuotedAttribute(ResourceKeys.almi(), IsEnabled.ToString().ToLower(), true);
        }
        internal static ListPage GetShared()
        {
            QuanoTec.Design.BaseDesignModel model = ModelRegistry2.Instance.CreateModelFor(ResourceKeys.bzlv());
            // Returns null when the registry's model is not a ListPage.
            return model as ListPage;
        }
    }
}
