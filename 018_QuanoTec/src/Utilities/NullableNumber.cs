/*
 * Number literal that may hold no value, where truthiness, text and arithmetic follow the rules
 * for C# nullable doubles. Null counts as falsy and prints as an empty string, and null in any
 * arithmetic makes the result null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Globalization;

namespace Utilities
{
    internal class NullableNumber : JsTypedLiteral<double?>
    {
        protected double? NumberValue() { return (double?)NativeValue(); }

        internal NullableNumber(DallaRen.Native.JsObject prototype)
            : base(null, prototype)
        { }
        internal NullableNumber(double? value,DallaRen.Native.JsObject prototype)
            : base(value,prototype)
        { }


        internal override bool IsTruthy()
        {
            // Both null and 0.0 are falsy; NaN is not equal to 0.0, so it counts as truthy here.
            return NumberValue() != null && NumberValue() != 0.0;
        }

        public override string ToString()
        {
            // Invariant culture keeps the decimal point fixed, so 1.5 prints as "1.5" under any
            // locale.
            return NumberValue() == null ? string.Empty : NumberValue().Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Casting a null value to double throws InvalidOperationException, so this is only valid
        /// when a value is present.
        /// </summary>
        internal override double ToNumber() { return (double)NumberValue(); }

        /// <summary>
        /// Nullable arithmetic lifts null, so 2 + null gives null, and the same applies to the
        /// other operators.
        /// </summary>
        internal override double? Add(double? other) { return NumberValue() + other; }

        internal override double? Subtract(double? other) { return NumberValue() - other; }

        internal override double? Multiply(double? other) { return NumberValue() * other; }

        internal override double? Divide(double? other)
        {
            // Double division applies, so 1 / 0 gives positive infinity rather than an exception.
            return NumberValue() / other;
        }
    }

}
