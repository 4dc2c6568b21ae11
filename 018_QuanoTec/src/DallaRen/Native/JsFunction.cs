/*
 * Runtime object for a script function that holds the name, body statement, parameter names,
 * scope, modifier flags, function kind and a prototype property. Construct creates an object on
 * that prototype, runs the function through the visitor, and returns either an object result left
 * on the visitor or the new object. Execute and ExecuteWithTypes only walk the body with the
 * visitor. EmitCall passes code generation to the this object when it is a constructor. CopyTo
 * copies the name, body, parameters, scope, modifiers and kind to another function before the base
 * copy runs.
 */
namespace DallaRen.Native;

using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Configuration;
using global::System.Diagnostics;
using global::System.IO;
using global::System.Linq;
using global::System.Reflection;
using global::DallaRen;
using global::DallaRen.Expressions;

// Function的承载性类
[global::System.Serializable]
public class JsFunction : JsObject {
    private string functionName;

    private Statement body;

    /// <summary>
    /// The base constructor installs an empty list here, and Count reads its length as the
    /// function's arity.
    /// </summary>
    private System.Collections.Generic.List<string> parameterNames;

    // 该项用于操作当前作用域
    private JsScope scope;

    // 函数对象的类型
    internal FunctionTypeEnum functionType;

    // 函数对象的修饰符
    internal DallaRen.Expressions.Modifiers functionModifiers;

    // 函数对象的泛型参数类型
    internal List<DallaRen.Expressions.MemType> genericArgumentTypes;

    // 函数对象的修饰符类
    [global::System.Runtime.CompilerServices.SpecialName]
    internal DallaRen.Expressions.Modifiers
    GetModifiers() {
        return functionModifiers;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal void SetModifiers(
        DallaRen.Expressions.Modifiers modifiers
    ) {
        functionModifiers = modifiers;
    }

    // 静态或常量函数均视为静态
    [global::System.Runtime.CompilerServices.SpecialName]
    internal bool IsStaticOrConst() {
        // Static is tested as a bit in ModifierFlags, and a const function also counts as static
        // even without that bit.
        return
        (functionModifiers.ModifierFlags &
        global::DallaRen.Expressions.ModifyFlags.Static)
        == global::DallaRen.Expressions.ModifyFlags.Static ||
        IsConst();
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal void SetStatic(bool isStatic) {
        // Only the Static bit changes and the Const bit stays as it is, so a const function still
        // reports IsStaticOrConst after SetStatic(false).
        if (isStatic) {
            functionModifiers.ModifierFlags |= global::DallaRen.Expressions.ModifyFlags.Static;
        } else {
            functionModifiers.ModifierFlags &=
            ~global::DallaRen.Expressions.ModifyFlags.Static;
        }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal bool IsConst() {
        return
        (functionModifiers.ModifierFlags &
        global::DallaRen.Expressions.ModifyFlags.Const)
        == global::DallaRen.Expressions.ModifyFlags.Const;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal string GetFunctionName() {
        return functionName;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal void SetFunctionName(string name) {
        functionName = name;
    }

    // 函数体的内部语句
    [global::System.Runtime.CompilerServices.SpecialName]
    internal DallaRen.Expressions.Statement
    GetBody() {
        return body;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal void SetBody(
        DallaRen.Expressions.Statement statement
    ) {
        body = statement;
    }

    // 该项用于存储形参名称，以便让调用函数参数时使用
    [global::System.Runtime.CompilerServices.SpecialName]
    internal System.Collections.Generic.List<string> GetParameterNames() {
        return parameterNames;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal void SetParameterNames(
        System.Collections.Generic.List<string> names
    ) {
        parameterNames = names;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal JsScope GetScope() {
        return scope;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal void SetScope(JsScope functionScope) {
        scope = functionScope;
    }

    internal JsFunction(
        global::DallaRen.Native.IGlobal globalObject,
        global::DallaRen.Expressions.Statement statement
    ) : this(globalObject.FunctionClass.GetPrototype()) {
        this.SetBody(statement);
    }

    internal JsFunction(global::DallaRen.Native.IGlobal globalObject)
        : this(globalObject.FunctionClass.GetPrototype()) { }

    internal JsFunction(global::DallaRen.Native.JsObject prototype)
       : base(prototype) {
        // After these defaults a new function has no parameters and an empty body, so Count is 0
        // and Execute walks nothing.
        this.functionModifiers = new global::DallaRen.Expressions.Modifiers();
        this.genericArgumentTypes = new List<global::DallaRen.Expressions.MemType>();
        this.SetParameterNames(new System.Collections.Generic.List<string>());

        this.SetBody(
            new global::DallaRen.Expressions.EmptyStatement()
        );

        // The prototype slot starts as the shared placeholder object; constructors such as
        // JsErrorConstructor replace it with a real prototype.
        this.DefineProperty(
            global::DallaRen.Native.JsFunction.PrototypeKey,
            Bindings.JsPlaceholderObject.Shared,
            global::DallaRen.Native.PropertyAttributes.DontEnum
        );
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal override int Count() {
        // Arity is the number of parameter names. SetCount is ignored, so arity can only change
        // through the parameter list.
        return GetParameterNames().Count;
    }

    // 函数对象不设该项
    [global::System.Runtime.CompilerServices.SpecialName]
    internal override void SetCount(int length) { }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal JsObject GetPrototype() {
        // Returns null if the prototype property holds something that is not a JsObject.
        return this.GetProperty(PrototypeKey) as JsObject;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal void SetPrototype(JsObject prototype) {
        this.SetProperty(PrototypeKey, prototype);
    }

    internal virtual bool IsInstanceOf(
        global::DallaRen.Native.JsObject target
    ) {
        // A null or placeholder target is never an instance; otherwise the answer is whether this
        // function's prototype is an ancestor of the target.
        return
        null != target &&
        global::Bindings.JsPlaceholderObject.Shared != target &&
        GetPrototype().IsAncestorOf(target);
    }

    // 以该函数为构造函数创建一个JS对象
    internal virtual
    global::DallaRen.Native.JsObject
    Construct(
        global::DallaRen.Native.JsInstance[] arguments,
        global::DallaRen.Expressions.MemType[] types,
        global::DallaRen.Expressions.IZmScriptVisitor visitor
    ) {
        // The new object inherits from this function's prototype. If the run leaves a non-object
        // on visitor.Result, such as a number, the ?? falls back to this new instance.
        var instance = visitor.Global.ObjectClass
        .CreateWithPrototype(GetPrototype());

        // 执行函数
        visitor.ExecuteFunction(this, instance, arguments);

        // 如果执行有设置结果则返回
        return


        visitor.Result as
        global::DallaRen.Native.JsObject ??
        instance;
    }

    // 重写方法
    [global::System.Runtime.CompilerServices.SpecialName]
    internal override bool
    IsEmpty() {
        return false;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal override object
    NativeValue() {
        return null;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal override void SetPrimitiveValue(object value) { }

    // 执行函数体
    internal virtual global::DallaRen.Native.JsInstance
    Execute(
        global::DallaRen.Expressions.IZmScriptVisitor visitor,
        global::DallaRen.Native.JsDictionaryObject thisObject,
        global::DallaRen.Native.JsInstance[] arguments
    ) {
        // The arguments are not used here. Any result travels through the visitor, and thisObject
        // is returned unchanged.
        this.GetBody().Accept((global::Storage.IStatementVisitor)visitor);

        return thisObject;
    }

    // 执行函数体
    internal virtual global::DallaRen.Native.JsInstance
    ExecuteWithTypes(
        global::DallaRen.Expressions.IZmScriptVisitor visitor,
        global::DallaRen.Native.JsDictionaryObject thisObject,
        global::DallaRen.Native.JsInstance[] arguments,
        global::DallaRen.Expressions.MemType[] types
    ) {
        // Behaves like Execute; the types array is not used.
        this.GetBody().Accept((global::Storage.IStatementVisitor)visitor);

        return thisObject;
    }

    // 把JS函数对象表示的语句转为外部代码
    internal virtual void EmitCall(
        global::DallaRen.OutBaseVisitor visitor,
        global::DallaRen.Native.JsDictionaryObject thisObject,
        global::DallaRen.Native.JsInstance[] arguments,
        global::DallaRen.Expressions.MemType[] types
    ) {
        // Something is written only when the this object is a constructor; for any other this
        // object this method emits nothing.
        var constructor =
        thisObject as
        global::DallaRen.Native.JsConstructor;

        if (null != constructor) {
            constructor.EmitConstructorCall(
                this,
                visitor,
                arguments,
                types
            );
        }
    }

    #region 重写

    [global::System.Runtime.CompilerServices.SpecialName]
    internal override string
    GetClassName() {
        return Core2.ResourceKeys.boqu();
    }

    internal override string
    GetSourceText() {
        // The brcr format receives, in order, the function name, the parameter names joined with
        // anjm, and GetBodyText. For a function f with parameters a and b it gets f, a and b
        // joined by anjm, and the brcs text.
        return
        string.Format(
            Core2.ResourceKeys.brcr(),
            this.GetFunctionName(),
            string.Join(
                Core2.ResourceKeys.anjm(),
                this.GetParameterNames().ToArray()
            ),
            this.GetBodyText()
        );
    }

    internal virtual string
    GetBodyText() {
        // Subclasses can override this to supply body text; the base version returns the fixed
        // brcs entry.
        return Core2.ResourceKeys.brcs();
    }

    public override string ToString() {
        return this.GetSourceText();
    }

    internal override bool IsFunction() {
        return true;
    }

    internal override double ToNumber() {
        // Any function converts to the number 1.
        return 1;
    }

    #endregion

    #region 非重写
    internal void SetParameterNames(
        System.Collections.Generic.List<
            DallaRen.Expressions.FormalParameter
        > parameters
    ) {
        // The existing list is cleared and refilled rather than replaced, so anything holding the
        // same list sees the new names.
        this.GetParameterNames().Clear();

        foreach (var parameter in parameters) {
            this.GetParameterNames().Add(parameter.GetName());
        }
    }

    // 用于函数对象表示的语句变转外代码的输出函数
    internal virtual void EmitName(
        DallaRen.OutBaseVisitor visitor
    ) {
        // Writes the stored name as it is; the nullable constructors override this to write a type
        // name for the output language.
        visitor.OutPutWriter.WriteString(this.GetFunctionName());
    }

    // 克隆该类，使用拷贝名称的方法
    internal override void CopyTo(JsInstance target, bool deep) {
        (target as
        global::DallaRen.Native.JsFunction).functionModifiers = this.functionModifiers;
        (target as global::DallaRen.Native.JsFunction).SetFunctionName(GetFunctionName());
        (target as global::DallaRen.Native.JsFunction).SetBody(GetBody());
        (target as global::DallaRen.Native.JsFunction).SetParameterNames(GetParameterNames());
        (target as global::DallaRen.Native.JsFunction).SetScope(GetScope());
        (target as global::DallaRen.Native.JsFunction).functionType = this.functionType;

        // Function state is copied before the base copy runs. SetParameterNames receives this
        // function's own list, so the target shares that list instead of getting a copy. The
        // target must be a JsFunction, or the casts give null and the calls throw.
        base.CopyTo(target, deep);
    }
    #endregion

    /// <summary>
    /// Static fields filled once when the class is first used; PrototypeKey is the property read
    /// and written by GetPrototype, SetPrototype and the constructor.
    /// </summary>
    internal static string
    ArgumentsKey = Core2.ResourceKeys.anim(),
    SourceFormatKey = Core2.ResourceKeys.brct(),
    ConstructorNameKey = Core2.ResourceKeys.beer(),
    PrototypeKey = Core2.ResourceKeys.boon();
}
