using System;

namespace DallaRen.Native
{
    /// <summary>
    /// 字面量值（数、串、布尔）的基类：值存在对象本身，不是属性字典。
    /// </summary>
    [Serializable]
    public abstract class JsLiteral : JsObject
    {
        internal JsLiteral(JsObject prototype)
            : base(prototype)
        {
        }

        internal JsLiteral(object value, JsObject prototype)
            : base(value, prototype)
        {
        }
    }
}
