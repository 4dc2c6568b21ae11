namespace Utilities;

using global::System;
using global::System.Collections.Generic;
using global::System.Globalization;
using global::System.Linq;
using global::System.Reflection;
using global::DallaRen.Expressions;
using global::DallaRen.Native;

// 可空Long
[global::System.Serializable]
internal class NullableLongConstructor : JsNumberConstructorBase<long?> {
    /// <summary>
    /// Create finds this constructor in the global object under this name. The constructor must be
    /// registered under the same string.
    /// </summary>
    internal static string ConstructorName = Core2.ResourceKeys.ajcn();

    internal NullableLongConstructor(global::DallaRen.Native.IGlobal globalObject)
        : base(globalObject) {
        SetFunctionName(ConstructorName);

        this.DefineProperty(
            global::DallaRen.Native.JsFunction.PrototypeKey,
            globalObject.ObjectClass.CreateWithConstructor(
                this
            ),
            global::DallaRen.Native.PropertyAttributes.ReadOnly |
            global::DallaRen.Native.PropertyAttributes.DontEnum |
            global::DallaRen.Native.PropertyAttributes.DontDelete
        );
    }

    internal override void EmitName(
        global::DallaRen.OutBaseVisitor visitor
    ) {
        // Java and any other target language share the same text. Only C# gets its own.
        if (
            visitor.OutLanguage ==
            global::DallaRen.LanguageType.WinJava
        ) {
            visitor.OutPutWriter.WriteString(Core2.ResourceKeys.ajbt());
        } else if (
            visitor.OutLanguage ==
            global::DallaRen.LanguageType.WinCSharp
        ) {
            visitor.OutPutWriter.WriteString(Core2.ResourceKeys.ajcm());
        } else {
            visitor.OutPutWriter.WriteString(Core2.ResourceKeys.ajbt());
        }
    }

    internal static global::Utilities.NullableLongValue
    Create(
        global::DallaRen.Native.IGlobal globalObject,
        long? value
    ) {
        // If nothing of this class is registered under ConstructorName, the as-cast gives null and
        // the next line throws.
        var constructor = globalObject.GetInstance(ConstructorName) as global::Utilities.NullableLongConstructor;

        return
        (
            object
        )(
            constructor.CreateInstance(value)
        )
        as
        global::Utilities.NullableLongValue;
    }

    internal override global::App.Literals.JsValueLiteral<long?>
    CreateInstance(
        long? value
    ) {
        return
        new global::Utilities.NullableLongValue(
            value,
            GetPrototype()
        );
    }

    internal override global::App.Literals.JsValueLiteral<long?>
    CreateInstance() {
        return
        new global::Utilities.NullableLongValue(GetPrototype());
    }

    internal override long?
    ConvertToNumber(
        object value
    ) {
        // Null stays null instead of becoming zero; that is the point of the nullable form.
        if (value == null) {
            return null;
        } else if (
            value is
            global::DallaRen.Native.JsObject
        ) {
            // A script object is unwrapped first. If its native value is null, the result is
            // null as well.
            var nativeValue = (
                (
                    global::DallaRen.Native.JsObject
                )value
            ).NativeValue();

            return
            nativeValue == null ? null : Convert.ToInt64(nativeValue);
        }

        // Values out of range or strings that cannot convert throw.
        return
        Convert.ToInt64(value);
    }
}
