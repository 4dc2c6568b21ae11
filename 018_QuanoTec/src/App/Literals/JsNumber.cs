/*
 * Defines the script number value and a generic value wrapper. JsNumberLiteral holds a double and
 * turns it into a boolean, a number or invariant-culture text. JsValueLiteral<T0> stores any T0 in
 * the inherited value field and has arithmetic hooks that subclasses override; by default these
 * return the argument unchanged. Both types report the same class and type names.
 */
using App.Literals;

namespace App.Literals
{
    using System;
    using DallaRen.Expressions;
    using DallaRen.Native;

    [Serializable]
    internal sealed class JsNumberLiteral : JsLiteral
    {
        internal JsNumberLiteral(JsObject c)
            : this(0.0, c)
        {
        }

        internal JsNumberLiteral(double c, JsObject e)
            : base(e)
        {
            this.numberValue = c;
        }

        /// <summary>
        /// The int widens to double exactly, so 5 is stored as 5.0.
        /// </summary>
        internal JsNumberLiteral(int c, JsObject e)
            : base(e)
        {
            this.numberValue = c;
        }

        private double numberValue;

        [System.Runtime.CompilerServices.SpecialName]
        internal override object NativeValue()
        {
            return this.numberValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override bool IsCallable()
        {
            return false;
        }

        /// <summary>
        /// Zero and NaN are falsy; -0.0 also counts as zero because it equals 0.0, while both
        /// infinities are truthy.
        /// </summary>
        internal static bool IsTruthyNumber(double c)
        {
            return c != 0.0 && !double.IsNaN(c);
        }

        internal override bool ToBoolean()
        {
            return JsNumberLiteral.IsTruthyNumber(this.numberValue);
        }

        internal override double ToNumber()
        {
            return this.numberValue;
        }

        public override string ToString()
        {
            // Invariant culture keeps the decimal point a dot, so 1.5 prints as "1.5" under any
            // culture.
            return this.numberValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        internal override object PrimitiveValue()
        {
            return this.numberValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetClassName()
        {
            return Core2.ResourceKeys.aksw();
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTypeName()
        {
            return Core2.ResourceKeys.aiic();
        }
    }

    /// <summary>
    /// Base for typed literals such as the decimal ones; the value field it writes is inherited
    /// from JsLiteral's chain, not declared here.
    /// </summary>
    [Serializable]
    internal class JsValueLiteral<T0> : JsLiteral
    {
        internal JsValueLiteral(T0 c, JsObject e)
            : base(e)
        {
            this.value = c;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override object NativeValue()
        {
            return this.value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override bool IsCallable()
        {
            return false;
        }

        internal override object PrimitiveValue()
        {
            return this.value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetClassName()
        {
            return Core2.ResourceKeys.aksw();
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTypeName()
        {
            return Core2.ResourceKeys.aiic();
        }

        /// <summary>
        /// By default these ignore the stored value and return the operand, e.g. Add(3) gives 3;
        /// subclasses override them to combine the operand with their own value.
        /// </summary>
        internal virtual T0 Add(T0 c)
        {
            return c;
        }

        internal virtual T0 Subtract(T0 c)
        {
            return c;
        }

        internal virtual T0 Multiply(T0 c)
        {
            return c;
        }

        internal virtual T0 Divide(T0 c)
        {
            return c;
        }
    }
}
