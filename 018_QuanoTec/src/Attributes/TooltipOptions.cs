/*
 * Holds one nullable flag for tooltips. It is read from and written to the JSON object under a
 * single resource key, after the BaseAttr fields.
 */
using Core;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;

namespace Attributes
{
    internal class TooltipOptions : BaseAttr
    {
        /// <summary>
        /// Uses the same key as the visibility flags in ChartOptions and LegendOptions.
        /// </summary>
        public bool? Enabled { get; set; }
        internal override void LoadBindingsJson(JObject arObj, PreCompileWrapper argConfig)
        {
            base.LoadBindingsJson(arObj, argConfig);
            Enabled = argConfig.GetOptionalBool(arObj, Core2.ResourceKeys.awsu());
        }

        internal override void SaveBindingsJson(JObject arObj, PreCompileWrapper argConfig)
        {
            base.SaveBindingsJson(arObj, argConfig);
            argConfig.AddOptionalBool(Enabled, arObj, Core2.ResourceKeys.awsu());
        }
    }
}
