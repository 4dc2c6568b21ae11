/*
 * Holds ten per-item settings (six ints and four strings) and copies them to and from a JObject
 * through Core.JsonHelper2, each under a Core2.ResourceKeys key. SaveBindingsJson and
 * LoadBindingsJson pair each field with the same key, and each calls the base first so BaseAttr's
 * bindings are stored alongside. The key values aqbm, aqbx, aqby and awcz are also used by
 * TextOptions for its own fields.
 */
using Newtonsoft.Json.Linq;
using QuanoTec.Design;

namespace App.Codegen
{
    /// <summary>
    /// 表.<br />
    /// </summary>
    internal class ItemOptions : BaseAttr
    {
        internal int Index;
        internal int Level;
        internal string Label = string.Empty;
        internal string Hint = string.Empty;
        internal int Weight;
        internal int Span;
        internal int Offset;
        internal int Sequence;
        internal string Placeholder = string.Empty;
        internal string Tooltip = string.Empty;



        /// <summary>
        /// Writes the base bindings first, then one entry per field; a field added here needs the
        /// same key added in LoadBindingsJson or it will not survive a round trip.
        /// </summary>
        internal override void SaveBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddInt(wrapper, Index, json, Core2.ResourceKeys.aqbm());
            Core.JsonHelper2.AddInt(wrapper, Level, json, Core2.ResourceKeys.axhj());
            Core.JsonHelper2.AddString(wrapper, Label, json, Core2.ResourceKeys.aqbx());
            Core.JsonHelper2.AddString(wrapper, Hint, json, Core2.ResourceKeys.bjtf());
            Core.JsonHelper2.AddInt(wrapper, Weight, json, Core2.ResourceKeys.ajxt());
            Core.JsonHelper2.AddInt(wrapper, Span, json, Core2.ResourceKeys.awcz());
            Core.JsonHelper2.AddInt(wrapper, Offset, json, Core2.ResourceKeys.ajvg());
            Core.JsonHelper2.AddInt(wrapper, Sequence, json, Core2.ResourceKeys.aqby());
            Core.JsonHelper2.AddString(wrapper, Placeholder, json, Core2.ResourceKeys.akfu());
            Core.JsonHelper2.AddString(wrapper, Tooltip, json, Core2.ResourceKeys.akei());
        }

        /// <summary>
        /// Every field is assigned from its key whether or not the JSON contains it, so whatever
        /// GetInt or GetString returns for an absent key replaces the current value.
        /// </summary>
        internal override void LoadBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            Index = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.aqbm());
            Level = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.axhj());
            Label = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.aqbx());
            Hint = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bjtf());
            Weight = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.ajxt());
            Span = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.awcz());
            Offset = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.ajvg());
            Sequence = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.aqby());
            Placeholder = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.akfu());
            Tooltip = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.akei());
        }
    }
}
