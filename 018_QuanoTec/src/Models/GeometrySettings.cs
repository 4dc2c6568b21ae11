/*
 * Holds fifteen geometry values, made up of integers, doubles and one flag, and moves them to and
 * from JSON through WriteToJson and ReadFromJson after the DefaultAttrB base has handled its part.
 * ContentDesignModel installs an instance as its horizontal layout and hands it to the width
 * calculations in HtmlPageWriter. It also reads Repeat directly when Kind127 is 1.
 */
namespace Models
{
    using Core2;
    using Core;
    using Attributes;
    using Newtonsoft.Json.Linq;

    internal class GeometrySettings : DefaultAttrB
    {
        /// <summary>
        /// These four are declared before the public fields but written and read after them, each
        /// under its own key.
        /// </summary>
        internal bool IsEnabled;

        internal int Count;

        internal double Ratio;

        internal double Extent;

        /// <summary>
        /// Width is an int while Height is a double, so each must be written and read with the
        /// matching Int or Double helper.
        /// </summary>
        public int Width;

        public double Height;

        public int Depth;

        public double Margin;

        public double Offset;

        public int Top;

        /// <summary>
        /// ContentDesignModel emits this as the bpgd attribute of the inner header when Kind127 is
        /// 1.
        /// </summary>
        public int Repeat;

        public int Left;

        public int Right;

        public int Spread;

        public int Gap;

        /// <summary>
        /// 以Json格式返回对象属性值
        /// </summary>
        internal override void WriteToJson(JObject json, PreCompileWrapper wrapper)
        {
            // Each Add call here has a Get call with the same key in ReadFromJson; changing a key
            // in only one place stops that value from surviving a save and reload.
            base.WriteToJson(json, wrapper);
            JsonHelper2.AddInt(wrapper, this.Width, json, ResourceKeys.bpgf());
            JsonHelper2.AddDouble(wrapper, this.Height, json, ResourceKeys.bpgg());
            JsonHelper2.AddInt(wrapper, this.Depth, json, ResourceKeys.bpgh());
            JsonHelper2.AddDouble(wrapper, this.Margin, json, ResourceKeys.bpgi());
            JsonHelper2.AddInt(wrapper, this.Top, json, ResourceKeys.bpgj());
            JsonHelper2.AddInt(wrapper, this.Repeat, json, ResourceKeys.bpgk());
            JsonHelper2.AddInt(wrapper, this.Left, json, ResourceKeys.bpgl());
            JsonHelper2.AddInt(wrapper, this.Right, json, ResourceKeys.bpbk());
            JsonHelper2.AddInt(wrapper, this.Spread, json, ResourceKeys.bpgm());
            JsonHelper2.AddInt(wrapper, this.Gap, json, ResourceKeys.bpgn());
            JsonHelper2.AddDouble(wrapper, this.Offset, json, ResourceKeys.bpgo());
            JsonHelper2.AddBool(wrapper, this.IsEnabled, json, ResourceKeys.bpgp());
            JsonHelper2.AddInt(wrapper, this.Count, json, ResourceKeys.bpgq());
            JsonHelper2.AddDouble(wrapper, this.Ratio, json, ResourceKeys.bpgr());
            JsonHelper2.AddDouble(wrapper, this.Extent, json, ResourceKeys.bpgs());
        }

        /// <summary>
        /// 通过Json格式的属性值初始化对象
        /// </summary>
        internal override void ReadFromJson(JObject json, PreCompileWrapper wrapper)
        {
            // Every field is overwritten, including the four internal ones.
            base.ReadFromJson(json, wrapper);
            this.Width = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpgf());
            this.Height = JsonHelper2.GetDouble(wrapper, json, ResourceKeys.bpgg());
            this.Depth = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpgh());
            this.Margin = JsonHelper2.GetDouble(wrapper, json, ResourceKeys.bpgi());
            this.Top = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpgj());
            this.Repeat = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpgk());
            this.Left = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpgl());
            this.Right = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpbk());
            this.Spread = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpgm());
            this.Gap = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpgn());
            this.Offset = JsonHelper2.GetDouble(wrapper, json, ResourceKeys.bpgo());
            this.IsEnabled = JsonHelper2.GetBool(wrapper, json, ResourceKeys.bpgp());
            this.Count = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpgq());
            this.Ratio = JsonHelper2.GetDouble(wrapper, json, ResourceKeys.bpgr());
            this.Extent = JsonHelper2.GetDouble(wrapper, json, ResourceKeys.bpgs());
        }
    }
}
