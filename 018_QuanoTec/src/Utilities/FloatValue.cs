/*
 * Single-precision script number that reads its value through CurrentValue. It provides boolean,
 * text and double conversions and float arithmetic against another float.
 */
namespace Utilities;

using global::System;
using global::System.Collections.Generic;
using global::System.Globalization;
using global::System.Linq;
using global::System.Reflection;
using global::DallaRen.Expressions;
using global::DallaRen.Native;

internal class FloatValue : global::App.Literals.JsValueLiteral<float> {
    [global::System.Runtime.CompilerServices.SpecialName]
    protected float CurrentValue() {
        return (float)NativeValue();
    }

    internal FloatValue(global::DallaRen.Native.JsObject prototype) : base(0f, prototype) { }

    internal FloatValue(float value, global::DallaRen.Native.JsObject prototype) : base(value, prototype) { }

    internal override bool ToBoolean() {
        // NaN is unequal to 0 and therefore converts to true.
        return CurrentValue() != 0f;
    }

    public override string ToString() {
        // Invariant culture gives a dot as decimal separator on every locale.
        return CurrentValue().ToString(global::System.Globalization.CultureInfo.InvariantCulture);
    }

    internal override double ToNumber() {
        // Widening to double shows float rounding; for example, 0.1f becomes about
        // 0.100000001490116.
        return (double)CurrentValue();
    }

    internal override float Add(
        float value
    ) {
        return CurrentValue() + value;
    }

    internal override float Subtract(
        float value
    ) {
        return CurrentValue() - value;
    }

    internal override float Multiply(
        float value
    ) {
        return CurrentValue() * value;
    }

    internal override float Divide(
        float value
    ) {
        // Float division by zero yields infinity or NaN, not an exception.
        return CurrentValue() / value;
    }
}
