using System;
using App.Literals;

namespace DallaRen.Native
{
    /// <summary>
    /// 长整数（long）构造函数。
    /// </summary>
    [Serializable]
    public class JsLongConstructor : JsNumberTConstructor<long>
    {
        internal JsLongConstructor(IGlobal global)
            : base(global)
        {
        }

        internal override long ConvertToNumber(object value)
        {
            if (value == null) { return 0; }
            if (value is JsObject) return Convert.ToInt64((value as JsObject).NativeValue());
            return Convert.ToInt64(value);
        }

        internal override JsValueLiteral<long> CreateInstance(long value) { return new JsValueLiteral<long>(value, GetPrototype()); }

        internal override JsValueLiteral<long> CreateInstance()
        {
            return CreateInstance(0L);
        }
    }
}
