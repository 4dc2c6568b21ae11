using System;
using DallaRen.Expressions;

namespace DallaRen.Native
{
    /// <summary>
    /// String 构造函数：创建脚本字符串值。CreateString 是创建方法，其余名称是调用处使用的同义名。
    /// </summary>
    [Serializable]
    public class JsStringConstructor : JsConstructor
    {
        internal JsStringConstructor(IGlobal global)
            : base(global)
        {
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal global)
        {
            GetPrototype();
        }

        internal JsString CreateString(string value)
        {
            return new JsString(value, GetPrototype());
        }

        internal JsString New(string value) { return CreateString(value); }
        internal JsString CreateInstance(string value) { return CreateString(value); }
        internal JsString Create() { return CreateString(string.Empty); }
        internal JsString Create(string value) { return CreateString(value); }

        /// <summary>String(x) 作为函数：返回参数的字符串形式</summary>
        internal override JsInstance Execute(IZmScriptVisitor visitor, JsDictionaryObject that, JsInstance[] parameters)
        {
            var result = CreateString(parameters.Length > 0 ? parameters[0].ToString() : string.Empty);
            visitor.Return(result);
            return result;
        }

        internal override JsObject Construct(JsInstance[] parameters, MemType[] genericArgs, IZmScriptVisitor visitor)
        {
            return CreateString(parameters.Length > 0 ? parameters[0].ToString() : string.Empty);
        }
    }
}
