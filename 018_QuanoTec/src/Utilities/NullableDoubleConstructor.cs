/*
 * Constructor for nullable doubles that takes ConstructorName as its function name, creates its
 * prototype when built, and makes NullableNumber instances on that prototype. ConvertToNumber
 * keeps null as null, both for a null input and for a script object whose native value is null.
 * The static Create looks the constructor up on the global object by that name and goes through
 * CreateInstance. EmitName writes a language-specific type name when code is generated.
 */
namespace Utilities;

using global::System;
using global::System.Collections.Generic;
using global::System.Globalization;
using global::System.Linq;
using global::System.Reflection;
using global::DallaRen.Expressions;
using global::DallaRen.Native;

// 可空Double
[global::System.Serializable]
internal class NullableDoubleConstructor : JsNumberConstructorBase<double?> {
    /// <summary>
    /// Used both as the function name and as the lookup name in Create, so the two use the same
    /// text.
    /// </summary>
    internal static string ConstructorName = Core2.ResourceKeys.ajcf();

    internal NullableDoubleConstructor(global::DallaRen.Native.IGlobal globalObject)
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
        // Java output and any other unlisted language write ajbq; only C# output writes ajce.
        if (
            visitor.OutLanguage ==
            global::DallaRen.LanguageType.WinJava
        ) {
            visitor.OutPutWriter.WriteString(Core2.ResourceKeys.ajbq());
        } else if (
            visitor.OutLanguage ==
            global::DallaRen.LanguageType.WinCSharp
        ) {
            visitor.OutPutWriter.WriteString(Core2.ResourceKeys.ajce());
        } else {
            visitor.OutPutWriter.WriteString(Core2.ResourceKeys.ajbq());
        }
    }

    internal static global::Utilities.NullableNumber
    Create(
        global::DallaRen.Native.IGlobal globalObject,
        double? value
    ) {
        // If nothing of this type is found under that name, the as-cast gives null and the
        // CreateInstance call below throws.
        var constructor = globalObject.GetInstance(ConstructorName) as global::Utilities.NullableDoubleConstructor;

        return
        (
            object
        )(
            constructor.CreateInstance(value)
        )
        as
        global::Utilities.NullableNumber;
    }

    internal override global::App.Literals.JsValueLiteral<double?> CreateInstance(
        double? value
    ) {
        // Instances share the prototype built in the constructor, so anything added to it is
        // visible on every value created here.
        return
        new global::Utilities.NullableNumber(
            value,
            GetPrototype()
        );
    }

    internal override global::App.Literals.JsValueLiteral<double?>
    CreateInstance() {
        return
        new global::Utilities.NullableNumber(GetPrototype());
    }

    internal override double?
    ConvertToNumber(
        object value
    ) {
        if (value == null) {
            return null;
        } else if (
            value is
            global::DallaRen.Native.JsObject
        ) {
            var nativeValue = (
                (
                    global::DallaRen.Native.JsObject
                )value
            ).NativeValue();

            return
            nativeValue == null ? null : Convert.ToDouble(nativeValue);
        }

        return
        Convert.ToDouble(value);
    }
}
