/*
 * Script-side error object that stores its message as a script string under the alfm property and
 * keeps a separate plain error name in a field. Both constructors take the global object and use
 * the error constructor's prototype as their own. They store the message through SetMessage, so
 * the property always holds a string made by the global string class. NativeValue and ToString
 * read that property back, so printing an error yields only its message text.
 */
namespace Bindings;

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
using global::DallaRen.Native;

// 错误对象类
[global::System.Serializable]
internal class ErrorInstance : global::DallaRen.Native.JsObject {
    /// <summary>
    /// The constructors do not set this; JsErrorConstructor.CreateError fills it in through
    /// SetErrorName.
    /// </summary>
    private string errorName;
    /// <summary>
    /// Kept so SetMessage can reach the string class when it builds the message value.
    /// </summary>
    private global::DallaRen.Native.IGlobal globalObject;

    [global::System.Runtime.CompilerServices.SpecialName]
    private string GetMessage() {
        // The stored value is a script string, so its ToString gives the raw message text.
        var message = this.GetProperty(Core2.ResourceKeys.alfm());

        return message.ToString();
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    private void SetMessage(string message) {
        var value = this.globalObject.StringClass.CreateString(message);

        this.SetProperty(
            Core2.ResourceKeys.alfm(),
            value
        );
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal override bool
    IsEmpty() {
        // An error object is never treated as empty, even when its message is the empty string.
        return false;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal override object
    NativeValue() {
        return this.GetMessage();
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetErrorName() {
        return errorName;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public void SetErrorName(string name) {
        errorName = name;
    }

    internal ErrorInstance(global::DallaRen.Native.IGlobal globalObject)
        : this(globalObject, string.Empty) { }

    internal ErrorInstance(
        global::DallaRen.Native.IGlobal globalObject,
        string message
    )
        : base(globalObject.ErrorClass.GetPrototype()) {
        this.globalObject = globalObject;
        // Must come after the field assignment above, because SetMessage reads globalObject.
        SetMessage(message);
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal override string
    GetClassName() {
        return Core2.ResourceKeys.alnl();
    }

    public override string ToString() {
        return this.NativeValue()
            .ToString();
    }
}
