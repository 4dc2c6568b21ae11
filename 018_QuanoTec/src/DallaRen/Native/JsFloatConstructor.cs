/*
 * Float constructor that converts other values to single precision and wraps them as FloatValue
 * instances on its own prototype. The prototype is created in the constructor and linked back to
 * this constructor.
 */
namespace DallaRen.Native;

using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Configuration;
using global::System.Diagnostics;
using global::System.IO;
using global::System.Linq;
using global::System.Reflection;
using global::DallaRen;
using global::DallaRen.Expressions;

// Float构造函数类。把其它类型的数据转为Float类型
[global::System.Serializable]
public class JsFloatConstructor : JsNumberTConstructor<float> {
    internal JsFloatConstructor(
        global::DallaRen.Native.IGlobal globalObject
    ) : base(globalObject) {
        this.SetFunctionName(Core2.ResourceKeys.ahvs());

        this.DefineProperty(
            global::DallaRen.Native.JsFunction.PrototypeKey,
            globalObject.ObjectClass
            .CreateWithConstructor(this),
            global::DallaRen.Native.PropertyAttributes.ReadOnly |
            global::DallaRen.Native.PropertyAttributes.DontEnum |
            global::DallaRen.Native.PropertyAttributes.DontDelete
        );
    }

    internal override float
    ConvertToNumber(
        object value
    ) {
        // A null input converts to 0 instead of throwing.
        if (null == value) {
            return 0f;
        } else if (
            value is
            global::DallaRen.Native.JsObject
        ) {
            // A script object is first reduced to its native value, then passed to
            // Convert.ToSingle. A null native value therefore gives 0, and a value that cannot be
            // converted throws.
            return
            Convert.ToSingle(
                (value as
                global::DallaRen.Native.JsObject)
                .NativeValue()
            );
        }

        return Convert.ToSingle(value);
    }

    internal override global::App.Literals.JsValueLiteral<float> CreateInstance(
        float value
    ) {
        return
        new global::Utilities.FloatValue(
            value,
            this.GetPrototype()
        );
    }

    internal override global::App.Literals.JsValueLiteral<float>
    CreateInstance() {
        // The no-argument form yields a FloatValue holding 0.
        return
        this.CreateInstance(0f);
    }
}
