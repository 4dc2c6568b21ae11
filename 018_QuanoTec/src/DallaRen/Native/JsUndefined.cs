using System;

namespace DallaRen.Native
{
    /// <summary>
    /// 脚本的 undefined，单例。
    /// </summary>
    [Serializable]
    public sealed class JsUndefined : JsObject
    {
        internal static readonly JsUndefined Instance = new JsUndefined();

        private JsUndefined()
        {
        }

        internal override bool IsEmpty()
        {
            return true;
        }

        internal override object NativeValue()
        {
            return null;
        }

        internal override void AssignValue(object value)
        {
        }

        internal override bool IsTruthy()
        {
            return false;
        }

        internal override bool ToBoolean()
        {
            return false;
        }

        internal override double ToNumber()
        {
            return double.NaN;
        }

        public override string ToString()
        {
            return "undefined";
        }
    }
}
