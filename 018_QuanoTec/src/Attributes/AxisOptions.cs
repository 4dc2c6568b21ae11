/*
 * Holds axis settings (a label, an optional tick count and an optional reversed flag) and moves
 * them between a JSON object and these properties through PreCompileWrapper helpers. The inherited
 * BaseAttr fields are read or written first in both directions.
 */
using Core;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;

namespace Attributes
{
    internal class AxisOptions : BaseAttr
    {
        public string Label { get; set; }

        /// <summary>
        /// Nullable, so the axis can carry no tick count at all rather than a default of zero.
        /// </summary>
        public int? TickCount { get; set; }

        public bool? Reversed { get; set; }
        internal override void LoadBindingsJson(JObject arObj, PreCompileWrapper argConfig)
        {
            base.LoadBindingsJson(arObj, argConfig);
            Label = argConfig.GetNullableString(arObj, Core2.ResourceKeys.aqza());
            TickCount = argConfig.GetOptionalInt(arObj, Core2.ResourceKeys.bjlk());
            Reversed = argConfig.GetOptionalBool(arObj, Core2.ResourceKeys.awsu());
        }

        internal override void SaveBindingsJson(JObject arObj, PreCompileWrapper argConfig)
        {
            base.SaveBindingsJson(arObj, argConfig);
            argConfig.AddOptionalString(Label, arObj, Core2.ResourceKeys.aqza());
            argConfig.AddOptionalBool(TickCount, arObj, Core2.ResourceKeys.bjlk());
            argConfig.AddOptionalBool(Reversed, arObj, Core2.ResourceKeys.awsu());
        }
    }
}
