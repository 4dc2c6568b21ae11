/*
 * Builds script Date objects for the runtime. The constructor registers its name and a read-only,
 * non-enumerable prototype, and each factory method wraps a nullable DateTime or a millisecond
 * count in a JsDateInstance tied to that prototype. The static CreateDate finds the constructor
 * instance registered on the global under DateConstructorKey, so that registration must happen
 * first.
 */
using Bindings;
using App.Literals;

namespace App.Caching
{
    using System;
    using DallaRen;
    using DallaRen.Expressions;
    using DallaRen.Native;

    [Serializable]
    class CSharpDateConstructor : JsDateConstructor
    {
        internal static string DateConstructorKey = Core2.ResourceKeys.bjgy();

        internal CSharpDateConstructor(IGlobal c)
            : base(c)
        {
            this.SetFunctionName(CSharpDateConstructor.DateConstructorKey);
            this.DefineProperty(JsFunction.PrototypeKey, c.ObjectClass.CreateWithConstructor(this), PropertyAttributes.DontEnum | PropertyAttributes.DontDelete | PropertyAttributes.ReadOnly);
        }

        /// <summary>
        /// The `as` cast gives null if no CSharpDateConstructor is registered under the key, and
        /// the call then throws NullReferenceException.
        /// </summary>
        internal static JsDate CreateDate(IGlobal c, DateTime? e)
        {
            return (c.GetInstance(CSharpDateConstructor.DateConstructorKey) as CSharpDateConstructor).CreateFromNullableDate(e);
        }

        /// <summary>
        /// The new instance holds no date (a null value), not the current time.
        /// </summary>
        internal override JsDate CreateNow()
        {
            return new JsDateInstance(this.GetPrototype());
        }

        internal override JsDate CreateFromNumber(double c)
        {
            return new JsDateInstance(c, this.GetPrototype());
        }

        internal JsDate CreateFromNullableDate(DateTime? c)
        {
            return new JsDateInstance(c, this.GetPrototype());
        }

        internal override JsDate CreateFromDateTime(DateTime c)
        {
            return new JsDateInstance(new DateTime?(c), this.GetPrototype());
        }

        /// <summary>
        /// The caller's object becomes the prototype instead of this constructor's own.
        /// </summary>
        internal override JsDate CreateFromDateTimeWithParent(DateTime c, JsObject e)
        {
            return new JsDateInstance(new DateTime?(c), e);
        }

        internal override void WriteDeclaration(OutBaseVisitor c)
        {
            // C# output writes a fixed resource string in place of the base declaration; every
            // other language uses the base.
            if (c.OutLanguage == LanguageType.WinCSharp)
            {
                c.OutPutWriter.WriteString(Core2.ResourceKeys.bzqu());
                return;
            }
            base.WriteDeclaration(c);
        }
    }
}
