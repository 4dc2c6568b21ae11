using System;

namespace DallaRen.Native
{
    /// <summary>
    /// 脚本的 undefined，单例。
    /// </summary>
    [Serializable]
    public sealed class JsUndefined : JsEmptyValue
    {
        internal static readonly JsUndefined Instance = new JsUndefined();

        private JsUndefined()
        {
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
