/*
 * Script Boolean constructor. It sets its name and prototype, then builds cached true and false
 * instances through the virtual CreateBoolean, so a subclass chooses the instance type. Execute
 * handles both a plain call and construction, and WriteDeclaration prints the type name for the
 * chosen output language.
 */
using System;
using Core2;
using DallaRen.Expressions;

namespace DallaRen.Native
{
    [Serializable]
    public class JsBooleanConstructor : JsConstructor
    {
        private JsBoolean trueValue;
        private JsBoolean falseValue;

        internal JsBoolean GetTrueValue()
        {
            return trueValue;
        }

        private void SetTrueValue(JsBoolean value)
        {
            trueValue = value;
        }

        internal JsBoolean GetFalseValue()
        {
            return falseValue;
        }

        private void SetFalseValue(JsBoolean value)
        {
            falseValue = value;
        }

        internal JsBooleanConstructor(IGlobal global) : base(global)
        {
            SetFunctionName(ResourceKeys.aksv());
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
            // These calls must come after the prototype property is defined, because CreateBoolean
            // reads GetPrototype. A subclass override runs here, before that subclass's own
            // constructor body.
            SetFalseValue(CreateBoolean(false));
            SetTrueValue(CreateBoolean(true));
        }

        internal override void Initialize(IGlobal global)
        {
            GetPrototype();
        }

        internal virtual JsBoolean CreateDefault()
        {
            return CreateBoolean(false);
        }

        internal virtual JsBoolean CreateBoolean(bool value)
        {
            return new JsBoolean(value, GetPrototype());
        }

        internal override JsInstance Execute(IZmScriptVisitor visitor, JsDictionaryObject that, JsInstance[] parameters)
        {
            // A null receiver or the global object means a plain call. That path creates a
            // JsBoolean directly, so CreateBoolean overrides are bypassed there. Only the first
            // argument is read, and any extra arguments are ignored.
            if (that == null || (that as IGlobal) == visitor.Global)
            {
                visitor.Return(parameters.Length != 0 ? new JsBoolean(parameters[0].IsTruthy(), GetPrototype()) : new JsBoolean(GetPrototype()));
            }
            else
            {
                if (parameters.Length != 0)
                {
                    that.AssignValue(parameters[0].IsTruthy());
                }
                else
                {
                    that.AssignValue(false);
                }
                // Construction path: the receiver takes the value and goes back through the
                // visitor. In both paths the method itself returns that.
                visitor.Return(that);
            }
            return that;
        }

        internal JsInstance CallAsString(JsDictionaryObject target, JsInstance[] parameters)
        {
            return Global.StringClass.CreateString(target.ToString());
        }

        internal override void WriteDeclaration(OutBaseVisitor visitor)
        {
            if (visitor.OutLanguage == LanguageType.WinJava)
            {
                visitor.OutPutWriter.WriteString(ResourceKeys.ahuu());
                return;
            }
            if (visitor.OutLanguage == LanguageType.WinCSharp)
            {
                // For C# output, the two accepted names are written unchanged; any other name
                // falls back to the same resource key.
                if (GetFunctionName() == ResourceKeys.aizj() || GetFunctionName() == ResourceKeys.aksv())
                {
                    visitor.OutPutWriter.WriteString(GetFunctionName());
                    return;
                }
                visitor.OutPutWriter.WriteString(ResourceKeys.aizj());
                return;
            }
            visitor.OutPutWriter.WriteString(GetFunctionName());
        }
    
        // 调用处使用的同义名
        internal JsBoolean New(bool value) { return CreateBoolean(value); }
        internal JsBoolean Create(bool value) { return CreateBoolean(value); }
        internal JsBoolean CreateInstance(bool value) { return CreateBoolean(value); }
        /// <summary>
        /// The Get variants return the cached shared instances, while New, Create and
        /// CreateInstance allocate a new instance on every call.
        /// </summary>
        internal JsBoolean GetTrueInstance() { return GetTrueValue(); }
        internal JsBoolean GetFalseInstance() { return GetFalseValue(); }
        internal JsBoolean GetTrue() { return GetTrueValue(); }
        internal JsBoolean GetFalse() { return GetFalseValue(); }
    }
}
