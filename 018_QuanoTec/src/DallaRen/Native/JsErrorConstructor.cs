/*
 * Script constructor for error types, where each instance carries one error name used as its
 * function name and as the read-only name property on its prototype. Initialize reads the
 * prototype created in the constructor and adds two members bound to ErrorToString and one bound
 * to GetStringValue. New errors come from CreateError, which builds an ErrorInstance, sets its
 * message and stamps the name. Construct, CreateEmptyError and a plain-function call of Execute
 * all go through it. EmitConstructorCall and WriteDeclaration choose special text when code is
 * generated for C# or Java output.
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

[global::System.Serializable]
public class JsErrorConstructor : JsConstructor {
    /// <summary>
    /// The name given at construction; it is copied onto every error made by CreateError and onto
    /// the prototype in Initialize.
    /// </summary>
    private string errorName;

    internal JsErrorConstructor(
        global::DallaRen.Native.IGlobal globalObject, string name
    ) : base(globalObject) {
        this.errorName = name;
        this.SetFunctionName(name);

        // The prototype object is created here with this constructor linked to it; Initialize
        // later reads it back through GetPrototype to attach its members.
        this.DefineProperty(
            global::DallaRen.Native.JsFunction.PrototypeKey,
            globalObject.ObjectClass
            .CreateWithConstructor(this),
            global::DallaRen.Native.PropertyAttributes.ReadOnly |
            global::DallaRen.Native.PropertyAttributes.DontEnum |
            global::DallaRen.Native.PropertyAttributes.DontDelete
        );
    }

    internal override void
    Initialize(
        global::DallaRen.Native.IGlobal globalObject
    ) {
        var prototype = this.GetPrototype();

        // name属性
        prototype.DefineProperty(
            Core2.ResourceKeys.ajsv(),

            globalObject.StringClass.CreateString(this.errorName),
            global::DallaRen.Native.PropertyAttributes.ReadOnly |
            global::DallaRen.Native.PropertyAttributes.DontEnum |
            global::DallaRen.Native.PropertyAttributes.DontDelete
        );

        // The ajci and bwat keys both get a native function over ErrorToString, so either yields
        // the name-and-message text. Only DontEnum is set, so unlike the name property these are
        // not read-only.
        prototype.DefineNamedProperty(
            Core2.ResourceKeys.ajci(),
            globalObject.FunctionClass
            .CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(
                this.ErrorToString
            ),
            global::DallaRen.Native.PropertyAttributes.DontEnum
        );

        prototype.DefineNamedProperty(
            Core2.ResourceKeys.bwat(),
            globalObject.FunctionClass
            .CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(
                this.ErrorToString
            ),
            global::DallaRen.Native.PropertyAttributes.DontEnum
        );

        // bwbo maps to GetStringValue, which returns only the message; EmitConstructorCall checks
        // for this same key when generating code.
        prototype.DefineNamedProperty(
            Core2.ResourceKeys.bwbo(),
            globalObject.FunctionClass
            .CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(
                this.GetStringValue
            ),
            global::DallaRen.Native.PropertyAttributes.DontEnum
        );
    }

    // 创建一个指定message的错误对象
    internal global::Bindings.ErrorInstance CreateError(string message) {
        // The ErrorInstance constructor already stores an empty message; the SetProperty call
        // below overwrites it with the given text.
        var error = new global::Bindings.ErrorInstance(this.Global);

        error.SetProperty(
            Core2.ResourceKeys.alfm(),

            this.Global.StringClass.CreateString(message)
        );

        // Without this step the new instance's name field stays null.
        error.SetErrorName(this.errorName);

        return error;
    }

    // 调用处使用的同义名
    internal global::Bindings.ErrorInstance CreateDefaultError() { return CreateEmptyError(); }

    // 创建一个空message的Error错误对象
    internal global::Bindings.ErrorInstance CreateEmptyError() {
        return CreateError(string.Empty);
    }

    #region 重写

    // 作为构造函数
    internal override DallaRen.Native.
    JsInstance
    Execute(
        global::DallaRen.Expressions.IZmScriptVisitor visitor,
        DallaRen.Native.JsDictionaryObject thisObject,
        DallaRen.Native.JsInstance[] arguments
    ) {
        // 作为函数调用时
        if (
            (null == thisObject) ||
            (thisObject as global::DallaRen.Native.IGlobal) ==
            visitor.Global
        ) {
            // Only the first argument is used and extra ones are ignored; with no arguments the
            // message is empty.
            visitor.Return(
                arguments.Length > 0 ?
                (this.CreateError(arguments[0].ToString()))
                : (this.CreateEmptyError())
            );
        } else { //作为构造函数调用时
            // Here thisObject already exists, so no ErrorInstance is made; the first argument's
            // text, or an empty string, is assigned to it through AssignValue.
            if (arguments.Length > 0) {
                thisObject.AssignValue(arguments[0].ToString());
            } else {
                thisObject.AssignValue(string.Empty);
            }

            visitor.Return(thisObject);
        }

        // The call's result is what was handed to visitor.Return. The value returned here is
        // thisObject in both branches, which is null when the function was called with no this.
        return thisObject;
    }

    // 由toString方法调用。得到"name: message"
    internal DallaRen.Native.JsInstance ErrorToString(
        DallaRen.Native.JsDictionaryObject target,
        DallaRen.Native.JsInstance[] arguments
    ) {
        // A missing name or message becomes an empty part through the null-conditional, because
        // concatenating a null string adds nothing. For example, name TypeError and message bad
        // give TypeError, then the bbrl separator, then bad.
        var name = target.GetProperty(Core2.ResourceKeys.ajsv());
        var message = target.GetProperty(Core2.ResourceKeys.alfm());

        return
        this.Global.StringClass.CreateString(
            ((name?.ToString()) + Core2.ResourceKeys.bbrl()) +
            (message?.ToString())
        );
    }

    // 由toString方法调用。得到message表示的字符串
    internal DallaRen.Native.JsInstance GetStringValue(
        DallaRen.Native.JsDictionaryObject target,
        DallaRen.Native.JsInstance[] arguments
    ) {
        // When the message is missing, ToString is never called and the ahpr text is returned
        // instead of an empty string.
        var message = target.GetProperty(Core2.ResourceKeys.alfm());

        return
        this.Global.StringClass.CreateString(
            message?.ToString() ?? Core2.ResourceKeys.ahpr()
        );
    }

    // 创建一个错误对象实例
    internal override DallaRen.Native.
    JsObject
    Construct(
        DallaRen.Native.JsInstance[] arguments,
        global::DallaRen.Expressions.MemType[] types,
        global::DallaRen.Expressions.IZmScriptVisitor visitor
    ) {
        // Goes through this constructor so the error gets its name. Null or empty arguments give
        // an empty message; otherwise only the first argument is used.
        return
        ((arguments == null) || (0 == arguments.Length)) ?
        this.CreateEmptyError()
        : (this.CreateError(arguments[0].ToString()));
    }

    // 把JS函数对象表示的语句转为外部代码
    internal override void EmitConstructorCall(
        DallaRen.Native.JsFunction function,
        DallaRen.OutBaseVisitor visitor,
        DallaRen.Native.JsInstance[] arguments,
        DallaRen.Expressions.MemType[] types
    ) {
        // toString用于语句表示，“this.message”表示错误信息，而不是“name: message”的错误表示
        if (
            function.GetFunctionName() ==
            Core2.ResourceKeys.bwbo()
        ) {
            // Only the bwbo member, the message-only function, gets special output, and only for
            // C# output, where the fixed bwbp text is written instead of a normal constructor
            // call. Other outputs use the base call.
            if (
                visitor.OutLanguage ==
                global::DallaRen.LanguageType.WinCSharp
            ) {
                visitor.CurWriter.WriteString(
                    Core2.ResourceKeys.bwbp()
                );
            } else if (
                visitor.OutLanguage ==
                global::DallaRen.LanguageType.WinJava
            ) {
                base.EmitConstructorCall(function, visitor, arguments, types);
            } else {
                base.EmitConstructorCall(function, visitor, arguments, types);
            }
        }
        else {
            base.EmitConstructorCall(function, visitor, arguments, types);
        }
    }

    // 把JS对象表示的语句转为外部代码
    internal override void WriteDeclaration(
        DallaRen.OutBaseVisitor visitor
    ) {
        // Only a constructor whose name equals bcvd writes a type name from resources; any other
        // name goes through EmitName, which writes the stored name.
        if (
            GetFunctionName() ==
            Core2.ResourceKeys.bcvd()
        ) {
            if (
                visitor.OutLanguage ==
                global::DallaRen.LanguageType.WinJava
            ) {
                // For Java, bwbq is registered through WriteUsingData before bwbr is written. C#
                // writes bwbr alone, and any other output registers bwbr itself and then writes
                // it.
                visitor.WriteUsingData(Core2.ResourceKeys.bwbq());
                visitor.OutPutWriter.WriteString(Core2.ResourceKeys.bwbr());
            } else if (
                visitor.OutLanguage ==
                global::DallaRen.LanguageType.WinCSharp
            ) {
                visitor.OutPutWriter.WriteString(Core2.ResourceKeys.bwbr());
            } else {
                visitor.WriteUsingData(Core2.ResourceKeys.bwbr());
                visitor.OutPutWriter.WriteString(Core2.ResourceKeys.bwbr());
            }
        } else {
            base.EmitName(visitor);
        }
    }

    #endregion
}
