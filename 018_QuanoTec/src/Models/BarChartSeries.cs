/*
 * Series settings for a bar chart: whether labels are shown, a nested SeriesLabel, and a name. The
 * inherited SeriesAttr fields are loaded and saved first, then each of these three properties
 * under its own resource key.
 */
using Core;
using Newtonsoft.Json.Linq;
using Core2;
using QuanoTec.Design;
using Attributes;

namespace Models
{
    internal class BarChartSeries : SeriesAttr
    {
        public bool? ShowLabels { get; set; }

        /// <summary>
        /// Nested attribute read through GetOptionalAttr and written through AddAttr, so its fields
        /// sit under one key as a child object.
        /// </summary>
        public SeriesLabel Label { get; set; }

        public string Name { get; set; }

        internal override void LoadBindingsJson(JObject arObj, PreCompileWrapper argConfig)
        {
            base.LoadBindingsJson(arObj, argConfig);
            // ShowLabels and Label are separate keys, so a series can carry label text while
            // ShowLabels is false or unset.
            ShowLabels = argConfig.GetOptionalBool(arObj, ResourceKeys.bowp());
            Label = argConfig.GetOptionalAttr<SeriesLabel>(arObj, ResourceKeys.bowq());
            Name = argConfig.GetNullableString(arObj, ResourceKeys.bowr());
        }

        internal override void SaveBindingsJson(JObject arObj, PreCompileWrapper argConfig)
        {
            base.SaveBindingsJson(arObj, argConfig);
            argConfig.AddOptionalBool(ShowLabels, arObj, ResourceKeys.bowp());
            argConfig.AddAttr(Label, arObj, ResourceKeys.bowq());
            argConfig.AddOptionalString(Name, arObj, ResourceKeys.bowr());
        }

    }
}
