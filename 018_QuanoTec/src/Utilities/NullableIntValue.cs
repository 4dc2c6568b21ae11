namespace Utilities;

using global::System;
using global::System.Collections.Generic;
using global::System.Globalization;
using global::System.Linq;
using global::System.Reflection;
using global::DallaRen.Expressions;
using global::DallaRen.Native;

/// <summary>
/// Null propagates: if either operand is null, every arithmetic result is null.
/// </summary>
internal class NullableIntValue : JsTypedLiteral<int?> {
    [global::System.Runtime.CompilerServices.SpecialName]
    protected int? CurrentValue() {
        return (int?)NativeValue();
    }

    internal NullableIntValue(global::DallaRen.Native.JsObject prototype)
        : base(null, prototype) {
    }

    internal NullableIntValue(
        int? value,
        global::DallaRen.Native.JsObject prototype
    ) : base(value, prototype) {
    }

    internal override bool ToBoolean() {
        // Null and zero are false.
        return CurrentValue().HasValue && CurrentValue() != 0;
    }

    public override string ToString() {
        // A null value prints as an empty string, not "null".
        return
        null != CurrentValue() ?
        CurrentValue().Value
        .ToString(global::System.Globalization.CultureInfo.InvariantCulture)
        : string.Empty;
    }

    internal override double ToNumber() {
        // Converting a null value this way throws InvalidOperationException, so callers must
        // ensure a value is present.
        return (double)CurrentValue();
    }

    internal override int?
    Add(
        int? value
    ) {
        int? left = CurrentValue();
        int? right = value;

        // CurrentValue() + value
        return
        left.HasValue && right.HasValue ?
        left + right : null;
    }

    internal override int?
    Subtract(
        int? value
    ) {
        int? left = CurrentValue();
        int? right = value;

        // CurrentValue() - value
        return
        left.HasValue && right.HasValue ?
        left - right : null;
    }

    internal override int?
    Multiply(
        int? value
    ) {
        int? left = CurrentValue();
        int? right = value;

        // CurrentValue() * value
        return
        left.HasValue && right.HasValue ?
        left * right : null;
    }

    internal override int? Divide(
        int? value
    ) {
        int? left = CurrentValue();
        int? right = value;

        // CurrentValue() / value
        return
        left.HasValue && right.HasValue ?
        left / right : null;
    }
}
