/*
 * Double-precision script number that reads its value from the literal base. It converts to
 * boolean, invariant-culture text and double, and implements the four arithmetic operations
 * against another double.
 */
namespace Utilities;

using global::System;
using global::System.Collections.Generic;
using global::System.Globalization;
using global::System.Linq;
using global::System.Reflection;
using global::DallaRen.Expressions;
using global::DallaRen.Native;

internal class DoubleValue : global::App.Literals.JsValueLiteral<double> {
    [global::System.Runtime.CompilerServices.SpecialName]
    protected double NumericValue() {
        return (double)NativeValue();
    }

    /// <summary>
    /// Without a given value the number starts at 0.
    /// </summary>
    internal DoubleValue(global::DallaRen.Native.JsObject prototype) : base(0d, prototype) { }

    internal DoubleValue(double value, global::DallaRen.Native.JsObject prototype) : base(value, prototype) { }

    internal override bool ToBoolean() {
        // Only 0 is false; NaN compares unequal to 0, so NaN converts to true.
        return NumericValue() != 0d;
    }

    public override string ToString() {
        // Invariant culture keeps a dot as decimal separator on any locale, so 1.5 prints as 1.5.
        return NumericValue().ToString(global::System.Globalization.CultureInfo.InvariantCulture);
    }

    internal override double ToNumber() {
        return (double)NumericValue();
    }

    internal override double Add(
        double value
    ) {
        return NumericValue() + value;
    }

    internal override double Subtract(
        double value
    ) {
        return NumericValue() - value;
    }

    internal override double Multiply(
        double value
    ) {
        return NumericValue() * value;
    }

    internal override double Divide(
        double value
    ) {
        // Plain floating-point division, so dividing by 0 gives infinity or NaN rather than an
        // exception.
        return NumericValue() / value;
    }
}
