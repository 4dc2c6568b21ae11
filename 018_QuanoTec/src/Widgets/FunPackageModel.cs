/*
 * A container model for a package element with twelve text properties, each saved under its own
 * key after the base state. Children are parsed from the same JSON key that FlexModel uses.
 * Rendering skips the base RenderTo: it keeps the first writer it is given and then calls
 * RenderFlag.
 */
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using App.Codegen;
using Core;
using Core2;
namespace Widgets
{
    internal class FunPackageModel : DataAccess.ContainerModel2
    {
        /// <summary>
        /// Caption6, Tag and Source start from their own keys; the other nine start as
        /// ResourceKeys.ahpr().
        /// </summary>
        internal string Caption6 = ResourceKeys.akmi();
        internal string Icon = ResourceKeys.ahpr();
        internal string Hint = ResourceKeys.ahpr();
        internal string Link = ResourceKeys.ahpr();
        internal string Style = ResourceKeys.ahpr();
        internal string Color = ResourceKeys.ahpr();
        internal string Shape = ResourceKeys.ahpr();
        internal string Border = ResourceKeys.ahpr();
        internal string Tag = ResourceKeys.bspa();
        internal string Source = ResourceKeys.ahvf();
        internal string Alignment = ResourceKeys.ahpr();
        internal string Id = ResourceKeys.ahpr();
        internal FunPackageModel() : base()
        {
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.funPkgControl);
        }
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
        {
            // Save and load use matching keys for every field, in a different order, which JSON
            // object keys do not depend on.
            base.SaveBindingsJson(c, e);
            JsonHelper2.AddString(e, Id, c, ResourceKeys.akso());
            JsonHelper2.AddString(e, Caption6, c, ResourceKeys.aitm());
            JsonHelper2.AddString(e, Icon, c, ResourceKeys.bspb());
            JsonHelper2.AddString(e, Hint, c, ResourceKeys.bspc());
            JsonHelper2.AddString(e, Color, c, ResourceKeys.bspd());
            JsonHelper2.AddString(e, Link, c, ResourceKeys.aknn());
            JsonHelper2.AddString(e, Style, c, ResourceKeys.aqme());
            JsonHelper2.AddString(e, Source, c, ResourceKeys.boep());
            JsonHelper2.AddString(e, Shape, c, ResourceKeys.bspe());
            JsonHelper2.AddString(e, Border, c, ResourceKeys.boei());
            JsonHelper2.AddString(e, Alignment, c, ResourceKeys.bspf());
            JsonHelper2.AddString(e, Tag, c, ResourceKeys.bspg());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
        {
            // Every field takes whatever GetString returns, with no fallback to its initial value
            // as DetailPage has.
            base.LoadBindingsJson(c, e);
            Id = JsonHelper2.GetString(e, c, ResourceKeys.akso());
            Caption6 = JsonHelper2.GetString(e, c, ResourceKeys.aitm());
            Icon = JsonHelper2.GetString(e, c, ResourceKeys.bspb());
            Hint = JsonHelper2.GetString(e, c, ResourceKeys.bspc());
            Color = JsonHelper2.GetString(e, c, ResourceKeys.bspd());
            Link = JsonHelper2.GetString(e, c, ResourceKeys.aknn());
            Source = JsonHelper2.GetString(e, c, ResourceKeys.boep());
            Style = JsonHelper2.GetString(e, c, ResourceKeys.aqme());
            Shape = JsonHelper2.GetString(e, c, ResourceKeys.bspe());
            Border = JsonHelper2.GetString(e, c, ResourceKeys.boei());
            Alignment = JsonHelper2.GetString(e, c, ResourceKeys.bspf());
            Tag = JsonHelper2.GetString(e, c, ResourceKeys.bspg());
        }
        internal override void ReadChildren(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
        {
            Newtonsoft.Json.Linq.JToken i = c.GetValue(ResourceKeys.awke());
            QuanoTec.Design.BaseDesignModel.ParseModelList(Children, i, e, false);
        }
        internal override void RenderTo(HtmlPageWriter c)
        {
            // The writer is stored only once, so a later call with another writer leaves the
            // stored one unchanged.
            if (GetWriter() == null)
            {
                SetWriter(c);
            }

            // RenderFlag receives the writer passed in, which can differ from the stored one.
            RenderFlag(c);
        }
        internal void ClearChildren()
        {
            // Unlike PageContainer.ClearItems, this sets no dirty flag.
            Children.Clear();
        }
    }
}
