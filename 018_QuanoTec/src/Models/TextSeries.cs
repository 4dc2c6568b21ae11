/*
 * A series type carrying optional text settings: formatter, rotation, distance, prefix, suffix,
 * template, position, precision and offset. Every field is a nullable string or nullable int, so
 * an unset value stays distinct from an empty string or zero. LoadBindingsJson and
 * SaveBindingsJson each call the base class first and then handle these nine fields under resource
 * keys that match one for one. FunnelChartModel uses this class as its default series, and
 * ChartModel.CreateSeriesByType builds it when an entry's type key matches bowx.
 */
namespace Models
{
    using Newtonsoft.Json.Linq;
    using Attributes;
    using Core;
    using Core2;

    class TextSeries : SeriesAttr
    {
        /// <summary>
        /// Null means not set; the load and save methods below carry that state through JSON.
        /// </summary>
        private string formatter;
        private int? rotation;
        private int? distance;
        private string prefix;
        private string suffix;
        private string template;
        private string position;
        private int? precision;
        private int? offset;

        public string Formatter()
        {
            return formatter;
        }

        public void SetFormatter(string value)
        {
            formatter = value;
        }

        public int? Rotation()
        {
            return rotation;
        }

        public void SetRotation(int? value)
        {
            rotation = value;
        }

        public int? Distance()
        {
            return distance;
        }

        public void SetDistance(int? value)
        {
            distance = value;
        }

        public string Prefix()
        {
            return prefix;
        }

        public void SetPrefix(string value)
        {
            prefix = value;
        }

        public string Suffix()
        {
            return suffix;
        }

        public void SetSuffix(string value)
        {
            suffix = value;
        }

        public string Template()
        {
            return template;
        }

        public void SetTemplate(string value)
        {
            template = value;
        }

        public string Position()
        {
            return position;
        }

        public void SetPosition(string value)
        {
            position = value;
        }

        public int? Precision()
        {
            return precision;
        }

        public void SetPrecision(int? value)
        {
            precision = value;
        }

        public int? Offset()
        {
            return offset;
        }

        public void SetOffset(int? value)
        {
            offset = value;
        }

        /// <summary>
        /// Base fields load first; each field here then reads its own key, and an optional reader
        /// is used for every one, so a missing key leaves the field unset.
        /// </summary>
        internal override void LoadBindingsJson(JObject jo, PreCompileWrapper maker)
        {
            base.LoadBindingsJson(jo, maker);
            SetFormatter(JsonHelper2.GetNullableString(maker, jo, ResourceKeys.aiio()));
            SetRotation(JsonHelper2.GetOptionalInt(maker, jo, ResourceKeys.amhl()));
            SetDistance(JsonHelper2.GetOptionalInt(maker, jo, ResourceKeys.bjlu()));
            SetPrefix(JsonHelper2.GetNullableString(maker, jo, ResourceKeys.akej()));
            SetSuffix(JsonHelper2.GetNullableString(maker, jo, ResourceKeys.boxw()));
            SetTemplate(JsonHelper2.GetNullableString(maker, jo, ResourceKeys.boxx()));
            SetPosition(JsonHelper2.GetNullableString(maker, jo, ResourceKeys.bchj()));
            SetPrecision(JsonHelper2.GetOptionalInt(maker, jo, ResourceKeys.boxy()));
            SetOffset(JsonHelper2.GetOptionalInt(maker, jo, ResourceKeys.azct()));
        }

        /// <summary>
        /// Each field is written under the same key LoadBindingsJson reads, so a new field or a
        /// renamed key has to change in both methods to survive a save and load.
        /// </summary>
        internal override void SaveBindingsJson(JObject jo, PreCompileWrapper maker)
        {
            base.SaveBindingsJson(jo, maker);
            JsonHelper2.AddOptionalString(maker, Formatter(), jo, ResourceKeys.aiio());
            JsonHelper2.AddOptionalBool(maker, Rotation(), jo, ResourceKeys.amhl());
            JsonHelper2.AddOptionalBool(maker, Distance(), jo, ResourceKeys.bjlu());
            JsonHelper2.AddOptionalString(maker, Prefix(), jo, ResourceKeys.akej());
            JsonHelper2.AddOptionalString(maker, Suffix(), jo, ResourceKeys.boxw());
            JsonHelper2.AddOptionalString(maker, Template(), jo, ResourceKeys.boxx());
            JsonHelper2.AddOptionalString(maker, Position(), jo, ResourceKeys.bchj());
            JsonHelper2.AddOptionalBool(maker, Precision(), jo, ResourceKeys.boxy());
            JsonHelper2.AddOptionalBool(maker, Offset(), jo, ResourceKeys.azct());
        }
    }
}
