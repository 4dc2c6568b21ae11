/*
 * Holds a kind, a text, a position, a size and four boolean flags, and copies them to and from a
 * JObject under Core2.ResourceKeys keys. Configure resets the object to one fixed starting state
 * in a single call, using SetAllFlags to switch all four flags at once.
 */
using Newtonsoft.Json.Linq;
using QuanoTec.Design;

namespace App.Codegen
{
    /// <summary>
    /// 线.<br />
    /// </summary>
    internal class TextOptions : BaseAttr
    {
        internal int Kind;
        internal string Text = string.Empty;
        internal int Position;
        internal int Size;
        internal bool IsVisible;
        internal bool IsEditable;
        internal bool IsRequired;
        internal bool IsLocked;


        /// <summary>
        /// Writes base bindings first, then each field under its key; the same keys must be read
        /// back in LoadBindingsJson.
        /// </summary>
        internal override void SaveBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddInt(wrapper, Kind, json, Core2.ResourceKeys.aqbm());
            Core.JsonHelper2.AddString(wrapper, Text, json, Core2.ResourceKeys.aqbx());
            Core.JsonHelper2.AddInt(wrapper, Position, json, Core2.ResourceKeys.aqby());
            Core.JsonHelper2.AddInt(wrapper, Size, json, Core2.ResourceKeys.awcx());
            Core.JsonHelper2.AddBool(wrapper, IsVisible, json, Core2.ResourceKeys.apfj());
            Core.JsonHelper2.AddBool(wrapper, IsEditable, json, Core2.ResourceKeys.awcz());
            Core.JsonHelper2.AddBool(wrapper, IsRequired, json, Core2.ResourceKeys.awcy());
            Core.JsonHelper2.AddBool(wrapper, IsLocked, json, Core2.ResourceKeys.atwf());
        }

        internal override void LoadBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            // Assigns all eight fields from their keys after the base load, replacing any values
            // set by Configure.
            base.LoadBindingsJson(json, wrapper);
            Kind = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.aqbm());
            Text = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.aqbx());
            Position = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.aqby());
            Size = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.awcx());
            IsVisible = Core.JsonHelper2.GetBool(wrapper, json, Core2.ResourceKeys.apfj());
            IsEditable = Core.JsonHelper2.GetBool(wrapper, json, Core2.ResourceKeys.awcz());
            IsRequired = Core.JsonHelper2.GetBool(wrapper, json, Core2.ResourceKeys.awcy());
            IsLocked = Core.JsonHelper2.GetBool(wrapper, json, Core2.ResourceKeys.atwf());
        }

        /// <summary>
        /// Sets the four flags to the same value. A new flag added to the class needs a line here
        /// if Configure should also set it.
        /// </summary>
        internal void SetAllFlags(bool value)
        {
            IsVisible = value;
            IsRequired = value;
            IsLocked = value;
            IsEditable = value;
        }

        /// <summary>
        /// Sets Kind to 2 and Position to 0, and takes Text and Size from the arguments, with Size
        /// defaulting to 1. It then turns on all four flags. For example, Configure("x") gives Kind
        /// 2, Text "x", Position 0, Size 1 and every flag true.
        /// </summary>
        internal void Configure(string text, int size = 1)
        {
            Kind = 2;
            Text = text;
            Position = 0;
            Size = size;
            SetAllFlags(true);
        }
    }
}
