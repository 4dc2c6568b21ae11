/*
 * Holds the text of a series label. It loads the text from the JSON object and saves it back under
 * one resource key, after the BaseAttr fields are handled.
 */
using Core;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;

namespace Attributes
{
    internal class SeriesLabel : BaseAttr
    {
        /// <summary>
        /// Read under the same key AxisOptions uses for its Label.
        /// </summary>
        public string Text { get; set; }
        internal override void LoadBindingsJson(JObject arObj, PreCompileWrapper argConfig)
        {
            base.LoadBindingsJson(arObj, argConfig);
            Text = argConfig.GetNullableString(arObj, Core2.ResourceKeys.aqza());
        }

        internal override void SaveBindingsJson(JObject arObj, PreCompileWrapper argConfig)
        {
            base.SaveBindingsJson(arObj, argConfig);
            argConfig.AddOptionalString(Text, arObj, Core2.ResourceKeys.aqza());
        }
    }
}
