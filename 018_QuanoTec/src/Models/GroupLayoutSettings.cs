/*
 * Holds a header, two integers and a footer item for a group's horizontal layout, and passes them
 * through JSON after the DefaultAttrB base. It writes the same four keys as GroupSettings, but
 * with HeaderAttr and FooterItemAttr as the nested types.
 */
namespace Models
{
    using App.Codegen;
    using Attributes;
    using Core;
    using Core2;
    using Newtonsoft.Json.Linq;

    internal class GroupLayoutSettings : DefaultAttrB
    {
        public HeaderAttr Header = new HeaderAttr();

        public int Alpha;

        public int Beta;

        public FooterItemAttr Footer = new FooterItemAttr();

        /// <summary>
        /// 以Json格式返回对象属性值
        /// </summary>
        internal override void WriteToJson(JObject json, PreCompileWrapper wrapper)
        {
            base.WriteToJson(json, wrapper);
            // Both nested objects are stored through AddAttrAlways and rebuilt with GetAttr of the
            // matching type, replacing the instances the initializers made.
            JsonHelper2.AddAttrAlways(wrapper, this.Header, json, ResourceKeys.bpgx());
            JsonHelper2.AddInt(wrapper, this.Alpha, json, ResourceKeys.bpgy());
            JsonHelper2.AddInt(wrapper, this.Beta, json, ResourceKeys.bpgz());
            JsonHelper2.AddAttrAlways(wrapper, this.Footer, json, ResourceKeys.bpha());
        }

        /// <summary>
        /// 通过Json格式的属性值初始化对象
        /// </summary>
        internal override void ReadFromJson(JObject json, PreCompileWrapper wrapper)
        {
            base.ReadFromJson(json, wrapper);
            this.Header = JsonHelper2.GetAttr<HeaderAttr>(wrapper, json, ResourceKeys.bpgx());
            this.Alpha = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpgy());
            this.Beta = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpgz());
            this.Footer = JsonHelper2.GetAttr<FooterItemAttr>(wrapper, json, ResourceKeys.bpha());
        }
    }
}
