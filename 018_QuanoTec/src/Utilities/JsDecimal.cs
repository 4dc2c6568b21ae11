/*
 * Provides decimal-backed script literals built on JsValueLiteral<T0>. JsNullableDecimalLiteral
 * keeps a decimal? in which null means no value: it is falsy, prints as empty text, and makes
 * every arithmetic result null. JsDecimalLiteral keeps a plain decimal that defaults to 0. Both
 * read their value back by unboxing NativeValue, and their arithmetic uses the stored value as the
 * left operand and the argument as the right.
 */
using App.Literals;

namespace Utilities
{
    using Bindings;
    using App.Caching;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using DallaRen.Expressions;
    using DallaRen.Native;

    /// <summary>
    /// Adds nothing to JsValueLiteral&lt;T0&gt;; it serves as the base of the nullable decimal
    /// literal.
    /// </summary>
    internal class JsTypedLiteral<T0> : JsValueLiteral<T0>
    {
        internal JsTypedLiteral(T0 c, JsObject e)
            : base(c, e)
        {
        }
    }

    internal class JsNullableDecimalLiteral : JsTypedLiteral<decimal?>
    {
        internal JsNullableDecimalLiteral(JsObject c)
            : base(null, c)
        {
        }

        internal JsNullableDecimalLiteral(decimal? c, JsObject e)
            : base(c, e)
        {
        }

        [SpecialName]
        protected decimal? GetNullableValue()
        {
            // Unboxes the inherited value; a boxed null becomes a null decimal?.
            return (decimal?)base.NativeValue();
        }

        [SpecialName]
        internal override bool ToBoolean()
        {
            // Null and zero are falsy; any other value, negatives included, is truthy.
            decimal? num = this.GetNullableValue();
            if (num != null)
            {
                num = this.GetNullableValue();
                decimal num2 = 0M;
                return !((num.GetValueOrDefault() == num2) && num.HasValue);
            }
            return false;
        }

        public override string ToString()
        {
            // Null prints as empty text rather than as a number; other values print in invariant
            // culture, e.g. 1.5 as "1.5".
            if (this.GetNullableValue() != null)
            {
                return this.GetNullableValue().Value.ToString(CultureInfo.InvariantCulture);
            }
            return string.Empty;
        }

        internal override double ToNumber()
        {
            return (double)this.GetNullableValue().Value;
        }

        internal override decimal? Add(decimal? c)
        {
            decimal? nullable = this.GetNullableValue();
            decimal? nullable2 = c;
            // Null on either side gives null, e.g. 2 + null is null; otherwise the stored value is
            // the left operand.
            if (!(nullable.HasValue && nullable2.HasValue))
            {
                return null;
            }
            return new decimal?(nullable.GetValueOrDefault() + nullable2.GetValueOrDefault());
        }

        internal override decimal? Subtract(decimal? c)
        {
            decimal? nullable = this.GetNullableValue();
            decimal? nullable2 = c;
            if (!(nullable.HasValue && nullable2.HasValue))
            {
                return null;
            }
            return new decimal?(nullable.GetValueOrDefault() - nullable2.GetValueOrDefault());
        }

        internal override decimal? Multiply(decimal? c)
        {
            decimal? nullable = this.GetNullableValue();
            decimal? nullable2 = c;
            if (!(nullable.HasValue && nullable2.HasValue))
            {
                return null;
            }
            return new decimal?(nullable.GetValueOrDefault() * nullable2.GetValueOrDefault());
        }

        internal override decimal? Divide(decimal? c)
        {
            decimal? nullable = this.GetNullableValue();
            decimal? nullable2 = c;
            if (!(nullable.HasValue && nullable2.HasValue))
            {
                return null;
            }
            // Dividing by zero throws DivideByZeroException; 6 / 3 gives 2.
            return new decimal?(nullable.GetValueOrDefault() / nullable2.GetValueOrDefault());
        }
    }

    /// <summary>
    /// Non-null decimal literal; the one-argument constructor starts it at 0.
    /// </summary>
    internal class JsDecimalLiteral : JsValueLiteral<decimal>
    {
        internal JsDecimalLiteral(JsObject c)
            : base(0M, c)
        {
        }

        internal JsDecimalLiteral(decimal c, JsObject e)
            : base(c, e)
        {
        }

        [SpecialName]
        protected decimal GetDecimalValue()
        {
            return (decimal)base.NativeValue();
        }

        internal override bool ToBoolean()
        {
            return this.GetDecimalValue() != 0M;
        }

        public override string ToString()
        {
            return this.GetDecimalValue().ToString(CultureInfo.InvariantCulture);
        }

        internal override double ToNumber()
        {
            // Casting to double can lose digits beyond double precision.
            return (double)this.GetDecimalValue();
        }

        /// <summary>
        /// Decimal arithmetic throws OverflowException rather than wrapping when a result exceeds
        /// decimal's range.
        /// </summary>
        internal override decimal Add(decimal c)
        {
            return this.GetDecimalValue() + c;
        }

        internal override decimal Subtract(decimal c)
        {
            return this.GetDecimalValue() - c;
        }

        internal override decimal Multiply(decimal c)
        {
            return this.GetDecimalValue() * c;
        }

        internal override decimal Divide(decimal c)
        {
            // The stored value is the dividend, and a zero divisor throws DivideByZeroException.
            return this.GetDecimalValue() / c;
        }
    }
}
