/*
 * Nullable single-precision script number in which a null value converts to false and to empty
 * text, and makes any arithmetic result null.
 */
namespace Utilities;

using global::System;
using global::System.Collections.Generic;
using global::System.Globalization;
using global::System.Linq;
using global::System.Reflection;
using global::DallaRen.Expressions;
using global::DallaRen.Native;

internal class NullableFloatValue : JsTypedLiteral<float?> {
    [global::System.Runtime.CompilerServices.SpecialName]
    protected float? CurrentValue() {
        return (float?)NativeValue();
    }

    /// <summary>
    /// Without a given value the instance holds null.
    /// </summary>
    internal NullableFloatValue(global::DallaRen.Native.JsObject prototype)
        : base(null, prototype) {
    }

    internal NullableFloatValue(
        float? value,
        global::DallaRen.Native.JsObject prototype
    ) : base(value, prototype) {
    }

    internal override bool ToBoolean() {
        // Null and 0 are both false; any other value, NaN included, is true.
        return CurrentValue().HasValue && CurrentValue() != 0f;
    }

    public override string ToString() {
        // Null prints as the empty string; other values use invariant culture, so 2.5 prints as
        // 2.5.
        return
        null != CurrentValue() ?
        CurrentValue().Value
        .ToString(global::System.Globalization.CultureInfo.InvariantCulture)
        : string.Empty;
    }

    internal override double ToNumber() {
        return (double)CurrentValue();
    }

    internal override float?
    Add(
        float? value
    ) {
        // Both sides must be present: 3 + null gives null, while 3 + 2 gives 5.
        float? left = CurrentValue();
        float? right = value;

        // CurrentValue() + value
        return
        left.HasValue && right.HasValue ?
        left + right : null;
    }

    internal override float?
    Subtract(
        float? value
    ) {
        // For example, 5 - null gives null and 5 - 2 gives 3.
        float? left = CurrentValue();
        float? right = value;

        // CurrentValue() - value
        return
        left.HasValue && right.HasValue ?
        left - right : null;
    }

    internal override float?
    Multiply(
        float? value
    ) {
        // For example, null * 4 gives null and 2 * 4 gives 8.
        float? left = CurrentValue();
        float? right = value;

        // CurrentValue() * value
        return
        left.HasValue && right.HasValue ?
        left * right : null;
    }

    internal override float? Divide(
        float? value
    ) {
        // When both sides are present, division by 0 still gives infinity or NaN; only a missing
        // side gives null.
        float? left = CurrentValue();
        float? right = value;

        // CurrentValue() / value
        return
        left.HasValue && right.HasValue ?
        left / right : null;
    }
}
