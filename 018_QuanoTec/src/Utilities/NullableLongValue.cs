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
internal class NullableLongValue : JsTypedLiteral<long?> {
    [global::System.Runtime.CompilerServices.SpecialName]
    protected long? CurrentValue() {
        return (long?)NativeValue();
    }

    internal NullableLongValue(global::DallaRen.Native.JsObject prototype)
        : base(null, prototype) {
    }

    internal NullableLongValue(
        long? value,
        global::DallaRen.Native.JsObject prototype
    ) : base(value, prototype) {
    }

    internal override bool ToBoolean() {
        // Null and zero are false.
        return CurrentValue().HasValue && CurrentValue() != 0L;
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

    internal override long?
    Add(
        long? value
    ) {
        long? left = CurrentValue();
        long? right = value;

        // CurrentValue() + value
        return
        left.HasValue && right.HasValue ?
        left + right : null;
    }

    internal override long?
    Subtract(
        long? value
    ) {
        long? left = CurrentValue();
        long? right = value;

        // CurrentValue() - value
        return
        left.HasValue && right.HasValue ?
        left - right : null;
    }

    internal override long?
    Multiply(
        long? value
    ) {
        long? left = CurrentValue();
        long? right = value;

        // CurrentValue() * value
        return
        left.HasValue && right.HasValue ?
        left * right : null;
    }

    internal override long? Divide(
        long? value
    ) {
        long? left = CurrentValue();
        long? right = value;

        // CurrentValue() / value
        return
        left.HasValue && right.HasValue ?
        left / right : null;
    }
}
