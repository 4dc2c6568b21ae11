using System;
using DallaRen.Native;

namespace App.Caching
{
    /// <summary>
    /// Script boolean that may also hold null. Null counts as false and renders as an empty string.
    /// </summary>
    [Serializable]
    internal class JsNullableBoolean : JsBoolean
    {
        internal JsNullableBoolean(bool? value, JsObject prototype)
            : base(prototype)
        {
            this.value = value;
        }

        internal override bool IsTruthy()
        {
            return ToBoolean();
        }

        internal override bool ToBoolean()
        {
            return NativeValue() is bool b && b;
        }

        internal override double ToNumber()
        {
            return BooleanToNumber(ToBoolean());
        }

        public override string ToString()
        {
            if (NativeValue() == null)
            {
                return string.Empty;
            }
            return base.ToString();
        }
    }
}
