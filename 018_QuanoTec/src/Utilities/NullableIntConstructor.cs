namespace Utilities;

using global::System;
using global::System.Collections.Generic;
using global::System.Globalization;
using global::System.Linq;
using global::System.Reflection;
using global::DallaRen.Expressions;
using global::DallaRen.Native;

// 可空Int
[global::System.Serializable]
internal class NullableIntConstructor : JsNumberConstructorBase<int?> {
    /// <summary>
    /// Create finds this constructor in the global object under this name. The constructor must be
    /// registered under the same string.
    /// </summary>
    internal static string ConstructorName = Core2.ResourceKeys.ajcl();

    internal NullableIntConstructor(global::DallaRen.Native.IGlobal globalObject)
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
            visitor.OutPutWriter.WriteString(Core2.ResourceKeys.ajad());
        } else if (
            visitor.OutLanguage ==
            global::DallaRen.LanguageType.WinCSharp
        ) {
            visitor.OutPutWriter.WriteString(Core2.ResourceKeys.ajck());
        } else {
            visitor.OutPutWriter.WriteString(Core2.ResourceKeys.ajad());
        }
    }

    internal static global::Utilities.NullableIntValue
    Create(
        global::DallaRen.Native.IGlobal globalObject,
        int? value
    ) {
        // If nothing of this class is registered under ConstructorName, the as-cast gives null and
        // the next line throws.
        var constructor = globalObject.GetInstance(ConstructorName) as global::Utilities.NullableIntConstructor;

        return
        (
            object
        )(
            constructor.CreateInstance(value)
        )
        as
        global::Utilities.NullableIntValue;
    }

    internal override global::App.Literals.JsValueLiteral<int?>
    CreateInstance(
        int? value
    ) {
        return
        new global::Utilities.NullableIntValue(
            value,
            GetPrototype()
        );
    }

    internal override global::App.Literals.JsValueLiteral<int?>
    CreateInstance() {
        return
        new global::Utilities.NullableIntValue(GetPrototype());
    }

    internal override int?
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
            nativeValue == null ? null : Convert.ToInt32(nativeValue);
        }

        // Values out of range or strings that cannot convert throw.
        return
        Convert.ToInt32(value);
    }
}
