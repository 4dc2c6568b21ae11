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
            return StringToBoolean(ToString());
        }

        internal static bool StringToBoolean(string value)
        {
            return value.Length > 0;
        }

        internal override bool ToBoolean()
        {
            return IsTruthy();
        }

        internal override double ToNumber()
        {
            return StringToNumber(ToString());
        }

        internal static double StringToNumber(string value)
        {
            string text = value.Trim();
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
