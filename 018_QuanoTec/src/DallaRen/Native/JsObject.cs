/*
 * Script object that can carry a native .NET value next to its prototype-based properties and
 * convert that value to script primitives. The conversions dispatch on the native value's
 * TypeCode: ToJsValue builds a new Boolean, String or Number instance, IsTruthy and ToNumber
 * compute primitives directly, and ToString returns .NET text. The object also holds a scope chain
 * and a member-type array, which CopyTo carries to another object together with the properties and
 * the native value.
 */
using System;
using Bindings;
using Utilities;
using System.Runtime.CompilerServices;
using System.Dynamic;
using DallaRen.Expressions;
using App.Literals;
using Storage;
using Core2;

namespace DallaRen.Native
{
    /// <summary>
    /// Js的对象
    /// </summary>
    [Serializable]
    public class JsObject : JsDictionaryObject
    {
        #region implemented abstract members of JsInstance
        /// <summary>
        /// Scope chain stored and returned as given; CopyTo hands the same reference to the target.
        /// </summary>
        private IIndexAccessor scopeChain;
        [SpecialName]
		internal IIndexAccessor GetScopeChain()
		{
			return this.scopeChain;
		}
		[SpecialName]
		internal void SetScopeChain(IIndexAccessor value)
		{
			this.scopeChain = value;
		}
        /// <summary>
        /// Native value; protected so subclasses can read it directly, otherwise reached through
        /// NativeValue and AssignValue.
        /// </summary>
        protected object value;
        internal JsObject() { }
        internal JsObject(object value, JsObject proto)
            : base(proto)
        {
            this.value = value;
        }
        internal JsObject(JsObject proto)
            : base(proto)
        {
        }

        #region Types
        /// <summary>
        /// Returns true when a native value is present and false when it is null.
        /// </summary>
        [SpecialName]
        internal override bool IsEmpty()
        {
            return NativeValue() != null;
        }
        [SpecialName]
        internal override string GetClassName()
        {
            return ResourceKeys.ajaf();
        }
        [SpecialName]
        internal override string GetTypeName()
        {
            return ResourceKeys.akno();
        }
        #endregion

        #region Value
        [SpecialName]
        internal override object NativeValue()
        {
            return this.value;
        }

        [SpecialName]
        internal override void AssignValue(object value)
        {
            this.value = value;
		}
		#endregion
		#endregion


		/// <summary>
		/// Identity hash from RuntimeHelpers: objects with equal values and properties still hash
		/// differently, and changing the value leaves the hash unchanged.
		/// </summary>
		public override int GetHashCode()
		{
			return RuntimeHelpers.GetHashCode(this);
		}
		internal override JsInstance ToJsValue(IGlobal global)
		{
            // Non-null values that are not IComparable become strings through ToString before the
            // TypeCode switch.
            if (NativeValue() != null && !(NativeValue() is IComparable))
			{
                return global.StringClass.CreateString(NativeValue().ToString());
			}
            // A null value reports TypeCode.Empty and falls to the default branch, giving
            // undefined; IComparable values without IConvertible, such as a Guid, report
            // TypeCode.Object and become strings.
            switch (Convert.GetTypeCode(NativeValue()))
			{
				case TypeCode.Boolean:
                    return global.BooleanClass.CreateBoolean((bool)NativeValue());
				case TypeCode.Char:
				case TypeCode.String:
				case TypeCode.Object:
                    return global.StringClass.CreateString(NativeValue().ToString());
				// Dates become strings through JsDate.FormatLocal, not numbers.
				case TypeCode.DateTime:
                    return global.StringClass.CreateString(JsDate.FormatLocal((DateTime)NativeValue()));
				case TypeCode.SByte:
				case TypeCode.Byte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
                    // Every .NET numeric type, including decimal and 64-bit integers, is widened
                    // to double, so very large longs and decimals can lose precision.
                    return global.NumberClass.CreateNumber(Convert.ToDouble(NativeValue()));
				default:
					return JsUndefined.Instance;
			}
		}

        internal override bool IsTruthy()
        {
            // Any non-null value without IConvertible counts as true; a null value reaches the
            // default branch through TypeCode.Empty and is also true.
            if (NativeValue() != null && !(NativeValue() is IConvertible))
			{
				return true;
			}
            switch (Convert.GetTypeCode(NativeValue()))
			{
				case TypeCode.Boolean:
                    return (bool)NativeValue();
				case TypeCode.Char:
				case TypeCode.String:
                    return JsString.StringToBoolean((string)NativeValue());
				// A date is truthy according to its script time number.
				case TypeCode.DateTime:
                    return JsNumberLiteral.IsTruthyNumber(JsDate.ToJsTime((DateTime)NativeValue()));
				case TypeCode.SByte:
				case TypeCode.Byte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
                    return JsNumberLiteral.IsTruthyNumber(Convert.ToDouble(NativeValue()));
				case TypeCode.Object:
                    // Reached by IConvertible values that report TypeCode.Object; they are asked
                    // for Convert.ToBoolean.
                    return Convert.ToBoolean(NativeValue());
				default:
					return true;
			}
		}
        internal override double ToNumber()
        {
            // Null gives 0 and non-IConvertible values give NaN; booleans, strings and dates use
            // the script conversion rules of JsBoolean, JsString and JsDate rather than Convert.
            if (NativeValue() == null)
			{
				return 0;
			}
            if (!(NativeValue() is IConvertible))
            {
                return double.NaN;
			}
            switch (Convert.GetTypeCode(NativeValue()))
            {
                case TypeCode.Boolean:
                    return JsBoolean.BooleanToNumber((bool)NativeValue());
                case TypeCode.Char:
                case TypeCode.String:
                    return JsString.StringToNumber((string)NativeValue());
                case TypeCode.DateTime:
                    return JsDate.ToJsTime((DateTime)NativeValue());
                default:
                    return Convert.ToDouble(NativeValue());
            }
        }

        public override string ToString()
        {
            // Unlike the script conversions a null value yields a null string; IConvertible values
            // use Convert.ToString, which follows the current culture.
            if (value == null) return null;
            if (value is IConvertible)
                return Convert.ToString(NativeValue());
            return value.ToString();
        }

        #region 其他东东
        /// <summary>
        /// Member-type array; CopyTo gives the target the same array reference, not a copy.
        /// </summary>
        private MemType[] memTypes;
        [SpecialName]
		internal MemType[] GetMemTypes()
		{
			return this.memTypes;
		}
		[SpecialName]
		internal void SetMemTypes(MemType[] value)
		{
			this.memTypes = value;
		}
		#endregion

		internal JsObject InstantiateType(MemType type, IZmScriptVisitor visitor)
		{
			// Builds a new-expression for the type name and runs it through the visitor, so
			// creation follows the script's normal new rules; the visitor must also be an
			// IStatementVisitor, and the result is null when visitor.Result is not a JsObject.
			NewExpression newObject = new NewExpression(new Identifier(type.TypeName));
			newObject.Accept(visitor as IStatementVisitor);
			var result = visitor.Result as JsObject;
			return result;
		}

        /// <summary>
        /// Goes through AssignValue so a subclass's override is honoured.
        /// </summary>
        public virtual void setValue(object val)
        {
            AssignValue(val);
        }

        /// <summary>
        /// Other must be a JsObject, since the as-cast results are used unchecked; scope chain and
        /// member types are assigned by reference, properties go through CopyPropertiesTo with the
        /// move flag, and the native value is copied last.
        /// </summary>
        internal override void CopyTo(JsInstance other, bool move)
        {
            (other as JsObject).SetScopeChain(this.GetScopeChain());
            (other as JsObject).SetMemTypes(this.GetMemTypes());
            var dictObj = other as JsObject;
            base.CopyPropertiesTo(other, move);
            dictObj.value = this.value;
        }
    }
}
