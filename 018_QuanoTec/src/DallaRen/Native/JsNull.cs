using System;

namespace DallaRen.Native
{
    /// <summary>
    /// 脚本的 null，单例。
    /// </summary>
    [Serializable]
    public sealed class JsNull : JsEmptyValue
    {
        internal static readonly JsNull Instance = new JsNull();

        private JsNull()
        {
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
