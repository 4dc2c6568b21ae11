using System;

namespace DallaRen.Native
{
    /// <summary>
    /// 脚本的 null，单例。
    /// </summary>
    [Serializable]
    public sealed class JsNull : JsObject
    {
        internal static readonly JsNull Instance = new JsNull();

        private JsNull()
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
            return 0;
        }

        public override string ToString()
        {
            return "null";
        }
    }
}
