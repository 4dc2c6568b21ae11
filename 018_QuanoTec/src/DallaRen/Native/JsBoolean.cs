using System;
using System.Runtime.CompilerServices;

namespace DallaRen.Native
{
    /// <summary>
    /// 脚本布尔值。
    /// </summary>
    [Serializable]
    public class JsBoolean : JsLiteral
    {
        internal JsBoolean(JsObject prototype)
            : this(false, prototype)
        {
        }

        internal JsBoolean(bool value, JsObject prototype)
            : base(value, prototype)
        {
        }

        internal static double BooleanToNumber(bool value)
        {
            return value ? 1 : 0;
        }

        [SpecialName]
        internal override string GetClassName()
        {
            return Core2.ResourceKeys.aksv();
        }

        internal override bool IsTruthy()
        {
            return (bool)NativeValue();
        }

        internal override bool ToBoolean()
        {
            return (bool)NativeValue();
        }

        internal override double ToNumber()
        {
            return BooleanToNumber((bool)NativeValue());
        }

        public override string ToString()
        {
            return (bool)NativeValue() ? "true" : "false";
        }
    }
}
