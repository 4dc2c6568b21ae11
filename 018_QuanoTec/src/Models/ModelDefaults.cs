/*
 * Adds no settings of its own: both JSON methods only call the DefaultAttrA base.
 * ContentDesignModel installs one as its vertical layout and passes it to its height calculations.
 */
namespace Models
{
    using Attributes;
    using Core;
    using Newtonsoft.Json.Linq;

    internal class ModelDefaults : DefaultAttrA
    {
        /// <summary>
        /// 以Json格式返回对象属性值
        /// </summary>
        internal override void WriteToJson(JObject json, PreCompileWrapper wrapper)
        {
            base.WriteToJson(json, wrapper);
        }

        /// <summary>
        /// 通过Json格式的属性值初始化对象
        /// </summary>
        internal override void ReadFromJson(JObject json, PreCompileWrapper wrapper)
        {
            base.ReadFromJson(json, wrapper);
        }
    }
}
