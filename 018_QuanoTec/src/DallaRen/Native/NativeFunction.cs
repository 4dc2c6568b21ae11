using System;
using DallaRen.Expressions;

namespace DallaRen.Native
{
    /// <summary>
    /// 以只接收参数数组的本地委托实现的脚本函数（不使用 this）。
    /// </summary>
    [Serializable]
    public class NativeFunction : JsFunction
    {
        private readonly Func<JsInstance[], JsInstance> impl;

        internal NativeFunction(Func<JsInstance[], JsInstance> impl, JsObject prototype)
            : base(prototype)
        {
            this.impl = impl;
        }

        internal override JsInstance Execute(IZmScriptVisitor visitor, JsDictionaryObject thisObject, JsInstance[] arguments)
        {
            var result = impl(arguments);
            visitor.Return(result);
            return result;
        }
    }
}
