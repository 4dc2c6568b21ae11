using System;
using App.Literals;

namespace DallaRen.Native
{
    /// <summary>
    /// 整数（int）构造函数。
    /// </summary>
    [Serializable]
    public class JsIntConstructor : JsNumberTConstructor<int>
    {
        internal JsIntConstructor(IGlobal global)
            : base(global)
        {
        }

        internal override int ConvertToNumber(object value)
        {
            if (value == null) { return 0; }
            if (value is JsObject) return Convert.ToInt32((value as JsObject).NativeValue());
            return Convert.ToInt32(value);
        }

        internal override JsValueLiteral<int> CreateInstance(int value) { return new JsValueLiteral<int>(value, GetPrototype()); }

        internal override JsValueLiteral<int> CreateInstance()
        {
            return CreateInstance(0);
        }
    }
}
