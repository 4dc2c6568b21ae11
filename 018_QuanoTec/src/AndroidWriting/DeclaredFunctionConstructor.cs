/*
 * Wraps a script function declaration as a constructor object whose calls are forwarded to a
 * separately stored target function. Create sets the declaration, then DefineSelfProperties names
 * the constructor after it and gives it a read-only prototype, and then Initialize adds a
 * non-enumerable native method to that prototype that hands back this constructor. Construct does
 * not build a new object: it keeps the first argument as the target when it is a JsFunction and
 * returns this. Execute runs that target through the visitor and returns the visitor's Result.
 * WriteFunctionCall sends calls to the prototype's native method through ParseFunctionAgain unless
 * the output language is WinJava.
 */
using System;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;

namespace AndroidWriting
{
    internal partial class DeclaredFunctionConstructor : JsConstructor
    {
        internal DeclaredFunctionConstructor ChildConstructor;

        private JsFunction target;

        private FunctionDeclarationStatement functionDeclaration;

        internal DeclaredFunctionConstructor(IGlobal global)
            : base(global)
        {
        }

        internal override void Initialize(IGlobal global)
        {
            // The native function is bound to ReturnSelf, so calling it on any object that reaches
            // this prototype yields this constructor, not the receiver; DefineNamedProperty also
            // renames the function to the key, and DontEnum keeps it out of EnumerateKeys.
            GetPrototype().DefineNamedProperty(Core2.ResourceKeys.bedn(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(ReturnSelf)), PropertyAttributes.DontEnum);
        }

        internal virtual JsInstance ReturnSelf(JsDictionaryObject thisObject, JsInstance[] parameters)
        {
            return this;
        }

        internal void DefineSelfProperties()
        {
            SetFunctionName(Declaration().Name);
            // The prototype object is created with this as its constructor; ReadOnly makes
            // DefineProperty mark the descriptor non-configurable, and DontEnum marks it
            // non-enumerable.
            this.DefineProperty(JsFunction.PrototypeKey, Global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        /// <summary>声明此构造函数的函数声明语句</summary>
        internal FunctionDeclarationStatement Declaration()
        {
            return functionDeclaration;
        }

        internal void SetDeclaration(FunctionDeclarationStatement declaration)
        {
            functionDeclaration = declaration;
        }

        internal override JsObject Construct(JsInstance[] parameters, MemType[] types, IZmScriptVisitor visitor)
        {
            if (parameters != null && parameters.Length != 0)
            {
                // A non-function first argument becomes a null target through the as cast, which
                // then fails the check below; with no arguments, any target set earlier is kept.
                this.SetTarget(parameters[0] as JsFunction);
            }
            if (Target() == null)
            {
                throw new Exception(Core2.ResourceKeys.bwbn());
            }
            return this;
        }

        internal override JsInstance Execute(IZmScriptVisitor visitor, JsDictionaryObject thisObject, JsInstance[] parameters)
        {
            // The target's return value is read from the visitor's Result after ExecuteFunction
            // rather than from a return value of the call.
            visitor.ExecuteFunction(Target(), thisObject, parameters);
            return visitor.Result;
        }

        /// <summary>被包装的目标函数</summary>
        internal JsFunction Target()
        {
            return target;
        }

        internal void SetTarget(JsFunction function)
        {
            target = function;
        }

        internal static DeclaredFunctionConstructor Create(IGlobal global, FunctionDeclarationStatement declaration)
        {
            DeclaredFunctionConstructor constructor = new DeclaredFunctionConstructor(global);
            // The declaration must be set first, because DefineSelfProperties reads
            // Declaration().Name to name the constructor.
            constructor.SetDeclaration(declaration);
            constructor.DefineSelfProperties();
            constructor.Initialize(global);
            return constructor;
        }

        internal override void WriteFunctionCall(JsFunction function, OutBaseVisitor visitor, string name, JsInstance[] parameters, MemType[] types)
        {
            // The name match uses the same resource key that Initialize registered on the
            // prototype, so only calls to that self-returning method take the ParseFunctionAgain
            // path.
            if (function.GetFunctionName() == Core2.ResourceKeys.bedn() && visitor.OutLanguage != LanguageType.WinJava)
            {
                this.ParseFunctionAgain(function, visitor, parameters);
                return;
            }
            base.WriteFunctionCall(function, visitor, name, parameters, types);
        }
    }
}
