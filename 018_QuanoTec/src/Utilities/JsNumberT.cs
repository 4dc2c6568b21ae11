/*
 * Defines the constructors that make decimal and nullable-decimal script literals. Each one names
 * itself, installs a read-only prototype, and builds literals bound to that prototype, while the
 * static helpers find the constructor instance registered on the global by its key.
 * ConvertToNumber turns script objects and CLR values into the target type, and EmitName writes
 * the type's name for the chosen output language.
 */
using Bindings;
using App.Literals;
using Utilities;

namespace Utilities
{
    using System;
    using DallaRen;
    using DallaRen.Native;

    /// <summary>
    /// Adds no members to JsNumberTConstructor&lt;T0&gt;.
    /// </summary>
    [Serializable]
    abstract class JsNumberConstructorBase<T0> : JsNumberTConstructor<T0>
    {
        internal JsNumberConstructorBase(IGlobal c)
            : base(c)
        {
        }
    }

    [Serializable]
    class JsNullableDecimalConstructor : JsNumberConstructorBase<decimal?>
    {
        /// <summary>
        /// Used both as the function name and as the lookup key in CreateNullableDecimal, so the
        /// two must stay in step.
        /// </summary>
        internal static string ConstructorKey = Core2.ResourceKeys.ajcr();

        internal JsNullableDecimalConstructor(IGlobal c)
            : base(c)
        {
            this.SetFunctionName(JsNullableDecimalConstructor.ConstructorKey);
            this.DefineProperty(JsFunction.PrototypeKey, c.ObjectClass.CreateWithConstructor(this), PropertyAttributes.DontEnum | PropertyAttributes.DontDelete | PropertyAttributes.ReadOnly);
        }

        internal static JsNullableDecimalLiteral CreateNullableDecimal(IGlobal c, decimal? e)
        {
            // The `as` casts give null if no matching constructor is registered or if the created
            // instance is not a JsNullableDecimalLiteral.
            return (c.GetInstance(JsNullableDecimalConstructor.ConstructorKey) as JsNullableDecimalConstructor).CreateInstance(e) as JsNullableDecimalLiteral;
        }

        internal override JsValueLiteral<decimal?> CreateInstance(decimal? c)
        {
            return new JsNullableDecimalLiteral(c, this.GetPrototype());
        }

        internal override JsValueLiteral<decimal?> CreateInstance()
        {
            return new JsNullableDecimalLiteral(this.GetPrototype());
        }

        internal override void EmitName(OutBaseVisitor c)
        {
            // Java output first records a using entry and then writes the name; C# and all other
            // languages only write a name, and the fallback is the same key JsDecimalConstructor
            // uses as its function name.
            if (c.OutLanguage == LanguageType.WinJava)
            {
                c.WriteUsingData(Core2.ResourceKeys.ajco());
                c.OutPutWriter.WriteString(Core2.ResourceKeys.ajcp());
                return;
            }
            if (c.OutLanguage == LanguageType.WinCSharp)
            {
                c.OutPutWriter.WriteString(Core2.ResourceKeys.ajcq());
            }
            else
            {
                c.OutPutWriter.WriteString(Core2.ResourceKeys.ajbm());
            }
        }

        internal override decimal? ConvertToNumber(object c)
        {
            if (c == null)
            {
                // Null stays null here, whereas JsDecimalConstructor maps null to 0.
                return null;
            }
            if (c as JsObject != null)
            {
                // Script objects are unwrapped first. A null native value stays null.
                // Non-numeric strings throw FormatException, and NaN or out-of-range doubles throw
                // OverflowException.
                object nativeValue = ((JsObject)c).NativeValue();
                return nativeValue == null ? null : new decimal?(Convert.ToDecimal(nativeValue));
            }
            // Other CLR values go through Convert.ToDecimal, which parses strings with the current
            // culture and throws for values it cannot convert.
            return new decimal?(Convert.ToDecimal(c));
        }
    }
}

namespace DallaRen.Native
{
    using App.Caching;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using DallaRen;
    using DallaRen.Expressions;

    [Serializable]
    public class JsDecimalConstructor : JsNumberTConstructor<decimal>
    {
        internal JsDecimalConstructor(IGlobal c)
            : base(c)
        {
            // The same key is the lookup key in CreateDecimal, so changing one means changing the
            // other.
            this.SetFunctionName(Core2.ResourceKeys.ajbm());
            this.DefineProperty(JsFunction.PrototypeKey, c.ObjectClass.CreateWithConstructor(this), PropertyAttributes.DontEnum | PropertyAttributes.DontDelete | PropertyAttributes.ReadOnly);
        }

        internal override decimal ConvertToNumber(object c)
        {
            // Null becomes 0 rather than raising an error.
            if (c == null)
            {
                return 0M;
            }
            if (c as JsObject != null)
            {
                // Convert.ToDecimal returns 0 for a null object, so a script object whose native
                // value is null also becomes 0.
                return Convert.ToDecimal(((JsObject)c).NativeValue());
            }
            return Convert.ToDecimal(c);
        }

        internal static JsValueLiteral<decimal> CreateDecimal(IGlobal c, decimal e)
        {
            return (c.GetInstance(Core2.ResourceKeys.ajbm()) as JsDecimalConstructor).CreateInstance(e);
        }

        internal override JsValueLiteral<decimal> CreateInstance(decimal c)
        {
            return new JsDecimalLiteral(c, this.GetPrototype());
        }

        /// <summary>
        /// Parameterless creation gives a literal holding 0.
        /// </summary>
        internal override JsValueLiteral<decimal> CreateInstance()
        {
            return this.CreateInstance(0M);
        }

        internal override void EmitName(OutBaseVisitor c)
        {
            if (c.OutLanguage == LanguageType.WinJava)
            {
                c.WriteUsingData(Core2.ResourceKeys.ajco());
                c.OutPutWriter.WriteString(Core2.ResourceKeys.ajcp());
                return;
            }
            // Languages other than Java use the base class's name output.
            base.EmitName(c);
        }
    }
}
