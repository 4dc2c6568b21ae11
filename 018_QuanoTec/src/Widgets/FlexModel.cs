/*
 * Container base for flex layouts that adds an integer direction to the saved state and to the
 * class list. Load reads the direction before calling the base and keeps the current value when
 * the stored one is negative. Save writes the direction only when it is non-negative. Children are
 * parsed from one JSON key into Children.
 */
using System.Collections.Generic;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using App.Codegen;
using Core;
using Core2;
namespace Widgets
{
    internal class FlexModel : DataAccess.ContainerModel2
    {
        internal int Direction;
        internal FlexModel() : base()
        {
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.FlexAttr);
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
        {
            int i = JsonHelper2.GetInt(e, c, ResourceKeys.bpfq());
            // A negative result is ignored, so Direction keeps its previous value.
            if (i >= 0)
            {
                Direction = i;
            }
            base.LoadBindingsJson(c, e);
        }
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
        {
            // A negative direction is left out of the JSON, so it does not round-trip.
            if (Direction >= 0)
            {
                JsonHelper2.AddInt(e, Direction, c, ResourceKeys.bpfq());
            }

            base.SaveBindingsJson(c, e);
        }
        internal override void ReadChildren(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
        {
            Newtonsoft.Json.Linq.JToken i = c.GetValue(ResourceKeys.awke());
            QuanoTec.Design.BaseDesignModel.ParseModelList(Children, i, e, false);
        }
        internal override List<string> GetClassList()
        {
            List<string> c = base.GetClassList();
            c.Add(ResourceKeys.bsox());
            // Direction 0 or below adds only the common flex class; 2 adds one extra class and any
            // other positive value another, so Direction 1 gives the base classes, then bsox and
            // bsoz.
            if (Direction > 0)
            {
                if (Direction == 2)
                {
                    c.Add(ResourceKeys.bsoy());
                }
                else
                {
                    c.Add(ResourceKeys.bsoz());
                }
            }
            return c;
        }
        internal override void RenderClassesAndItems(HtmlPageWriter c)
        {
            base.RenderClassesAndItems(c);
        }
        internal override Dictionary<string, string> GetAttributes()
        {
            var c = base.GetAttributes();
            return c;
        }
    }
}
