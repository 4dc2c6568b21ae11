using System;
using System.Globalization;

namespace DallaRen.Native
{
    /// <summary>
    /// 脚本字符串值。
    /// </summary>
    [Serializable]
    public class JsString : JsLiteral
    {
        internal JsString(JsObject prototype)
            : this(string.Empty, prototype)
        {
        }

        internal JsString(string value, JsObject prototype)
            : base(value ?? string.Empty, prototype)
        {
        }

        internal override bool IsTruthy()
        {
            return ToString().Length > 0;
        }

        internal override bool ToBoolean()
        {
            return IsTruthy();
        }

        internal override double ToNumber()
        {
            string text = ToString().Trim();
            if (text.Length == 0)
            {
                return 0;
            }
            double result;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : double.NaN;
        }

        public override string ToString()
        {
            return (string)NativeValue();
        }
    }
}
