/*
 * Boolean constructor whose instances are JsNullableBoolean, so a script boolean can carry a null
 * bool?. The base constructor's calls to the virtual CreateBoolean dispatch to the override here,
 * so even the cached true and false values it builds are nullable instances.
 */
using System;
using Core2;
using DallaRen;
using DallaRen.Native;

namespace App.Caching
{
    [Serializable]
    internal class NullableBooleanConstructor : JsBooleanConstructor
    {
        /// <summary>
        /// Script-visible name, read from a resource key in the static constructor. It serves both
        /// as the function name and as the lookup key in CreateNullable.
        /// </summary>
        private static string className;

        internal NullableBooleanConstructor(IGlobal global) : base(global)
        {
            SetFunctionName(className);
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void WriteDeclaration(OutBaseVisitor visitor)
        {
            if (visitor.OutLanguage == LanguageType.WinJava)
            {
                visitor.OutPutWriter.WriteString(ResourceKeys.aksv());
                return;
            }
            if (visitor.OutLanguage == LanguageType.WinCSharp)
            {
                visitor.OutPutWriter.WriteString(ResourceKeys.awkw());
                return;
            }
            visitor.OutPutWriter.WriteString(ResourceKeys.aizj());
        }

        internal static JsBoolean CreateNullable(IGlobal global, bool? value)
        {
            // Throws NullReferenceException if the global holds nothing under className, or holds
            // another type, because the as-cast then yields null.
            return (global.GetInstance(className) as NullableBooleanConstructor).CreateFromNullable(value);
        }

        internal override JsBoolean CreateDefault()
        {
            return CreateFromNullable(false);
        }

        internal override JsBoolean CreateBoolean(bool value)
        {
            return new JsNullableBoolean(value, GetPrototype());
        }

        internal JsBoolean CreateFromNullable(bool? value)
        {
            return new JsNullableBoolean(value, GetPrototype());
        }

        static NullableBooleanConstructor()
        {
            className = ResourceKeys.bjgx();
        }
    }
}
