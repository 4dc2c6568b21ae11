/*
 * A page container that adds a title, a subtitle, a width and a height to what PageContainer saves
 * and renders. Save and load call the base first and then handle these four values under their own
 * keys. Load replaces an empty title or subtitle with the value the field starts with. After the
 * base render step it writes the route name, the enabled flag, the title and the subtitle as
 * quoted attributes. GetShared asks the model registry for a model by key and returns it only when
 * it is a DetailPage.
 */
using System;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using App.Codegen;
using Core;
using Core2;
namespace App.Scripting
{
    internal class DetailPage : Containers.PageContainer
    {
        internal string Title = ResourceKeys.ahvf();
        internal string Subtitle = ResourceKeys.ahvf();
        internal int Width = 0;
        internal int Height = 0;
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);
            JsonHelper2.AddString(e, Title, c, ResourceKeys.bsjn());
            JsonHelper2.AddString(e, Subtitle, c, ResourceKeys.bsjo());
            JsonHelper2.AddInt(e, Width, c, ResourceKeys.bviv());
            JsonHelper2.AddInt(e, Height, c, ResourceKeys.busw());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);
            Title = JsonHelper2.GetString(e, c, ResourceKeys.bsjn());
            // A missing or empty title read from JSON falls back to the field's initial value, so
            // a load never leaves Title null or empty.
            if (string.IsNullOrEmpty(Title))
            {
                Title = ResourceKeys.ahvf();
            }

            Subtitle = JsonHelper2.GetString(e, c, ResourceKeys.bsjo());
            // Subtitle gets the same fallback as Title.
            if (string.IsNullOrEmpty(Subtitle))
            {
                Subtitle = ResourceKeys.ahvf();
            }

            Width = JsonHelper2.GetInt(e, c, ResourceKeys.bviv());
            Height = JsonHelper2.GetInt(e, c, ResourceKeys.busw());
        }
        internal override string GetTagName()
        {
            return ResourceKeys.avuc();
        }
        internal override void OnRenderAfter(HtmlPageWriter c)
        {
            base.OnRenderAfter(c);
            c.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bviw(), RouteName, true);
            // bool.ToString gives "True" or "False", so ToLower makes the attribute "true" or
            // "false".
            c.CurrentWriter().WriteQuotedAttribute(ResourceKeys.almi(), IsEnabled.ToString().ToLower(), true);
            c.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bsjn(), Title, true);
            c.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bsjo(), Subtitle, true);
        }
        internal static DetailPage GetShared()
        {
            QuanoTec.Design.BaseDesignModel model = ModelRegistry2.Instance.CreateModelFor(ResourceKeys.bzlw());
            // The as cast yields null when the registry returns a model of another type.
            return model as DetailPage;
        }
    }
}
