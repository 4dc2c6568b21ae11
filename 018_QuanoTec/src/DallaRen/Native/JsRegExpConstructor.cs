using System;
using System.Text.RegularExpressions;

namespace DallaRen.Native
{
    /// <summary>
    /// RegExp 构造函数：创建包装 .NET 正则表达式的脚本对象。
    /// </summary>
    [Serializable]
    public class JsRegExpConstructor : JsConstructor
    {
        internal JsRegExpConstructor(IGlobal global)
            : base(global)
        {
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal global)
        {
            GetPrototype();
        }

        /// <summary>
        /// 全局标志（g）不影响 .NET 正则本身，只由调用方决定匹配次数。
        /// </summary>
        internal JsObject CreateInstance(string pattern, bool ignoreCase, bool multiline, bool global)
        {
            var options = RegexOptions.ECMAScript;
            if (ignoreCase)
            {
                options |= RegexOptions.IgnoreCase;
            }
            if (multiline)
            {
                options |= RegexOptions.Multiline;
            }
            return new JsObject(new Regex(pattern, options), GetPrototype());
        }
    }
}
