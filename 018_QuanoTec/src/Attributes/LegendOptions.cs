/*
 * Holds legend settings: a nullable visibility flag and a title. They are loaded from and saved to
 * a JSON object by resource key after the BaseAttr fields, with the same key for each property in
 * both directions.
 */
using Core;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using Core2;

namespace Attributes
{
    internal class LegendOptions : BaseAttr
    {
        /// <summary>
        /// Nullable, so a legend can leave visibility unset instead of forcing true or false.
        /// </summary>
        public bool? Visible { get; set; }

        public string Title { get; set; }
        internal override void LoadBindingsJson(JObject arObj, PreCompileWrapper argConfig)
        {
            base.LoadBindingsJson(arObj, argConfig);
            Visible = argConfig.GetOptionalBool(arObj, Core2.ResourceKeys.awsu());
            Title = argConfig.GetNullableString(arObj, Core2.ResourceKeys.ahqd());
        }

        internal override void SaveBindingsJson(JObject arObj, PreCompileWrapper argConfig)
        {
            base.SaveBindingsJson(arObj, argConfig);
            argConfig.AddOptionalBool(Visible, arObj, Core2.ResourceKeys.awsu());
            argConfig.AddOptionalString(Title, arObj, Core2.ResourceKeys.ahqd());
        }
    }
}
