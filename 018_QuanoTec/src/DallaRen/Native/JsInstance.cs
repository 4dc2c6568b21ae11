using System;
using System.Runtime.CompilerServices;
using DallaRen.Expressions;

namespace DallaRen.Native
{
    /// <summary>
    /// 所有脚本值的基类：值、类型名、真假与数值转换、复制。
    /// </summary>
    [Serializable]
    public abstract class JsInstance
    {
        #region Types
        [SpecialName]
        internal virtual bool IsEmpty()
        {
            return NativeValue() == null;
        }

        [SpecialName]
        internal virtual string GetClassName()
        {
            return GetType().Name;
        }

        [SpecialName]
        internal virtual string GetTypeName()
        {
            return GetClassName();
        }

        internal virtual bool IsCallable()
        {
            return false;
        }

        internal virtual bool IsFunction()
        {
            return IsCallable();
        }
        #endregion

        #region Value
        [SpecialName]
        internal abstract object NativeValue();

        internal virtual void NativeValue(object value)
        {
            AssignValue(value);
        }

        [SpecialName]
        internal virtual void AssignValue(object value)
        {
        }

        /// <summary>原始值，缺省即本地值</summary>
        internal virtual object PrimitiveValue()
        {
            return NativeValue();
        }

        internal virtual void SetPrimitiveValue(object value)
        {
            AssignValue(value);
        }
        #endregion

        #region Conversions
        internal virtual JsInstance ToJsValue(IGlobal global)
        {
            return this;
        }

        /// <summary>严格相等（===）：类型相同且值相同；对象比较引用</summary>
        internal static JsBoolean StrictEquals(IGlobal global, JsInstance left, JsInstance right)
        {
            if (ReferenceEquals(left, right))
            {
                return global.BooleanClass.CreateBoolean(true);
            }
            if (left == null || right == null || left.GetClassName() != right.GetClassName())
            {
                return global.BooleanClass.CreateBoolean(false);
            }
            if (left is JsLiteral || left is Bindings.JsDate)
            {
                return global.BooleanClass.CreateBoolean(Equals(left.NativeValue(), right.NativeValue()));
            }
            return global.BooleanClass.CreateBoolean(false);
        }

        /// <summary>转为基本值（数、串、布尔）</summary>
        internal JsInstance ToPrimitive(IGlobal global)
        {
            return ToJsValue(global);
        }

        internal virtual bool IsTruthy()
        {
            return ToBoolean();
        }

        internal virtual bool ToBoolean()
        {
            object value = NativeValue();
            if (value == null)
            {
                return false;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            if (value is string)
            {
                return ((string)value).Length > 0;
            }
            if (value is IConvertible)
            {
                double d = Convert.ToDouble(value);
                return d != 0 && !double.IsNaN(d);
            }
            return true;
        }

        internal virtual double ToNumber()
        {
            object value = NativeValue();
            if (value == null)
            {
                return 0;
            }
            if (value is IConvertible)
            {
                try
                {
                    return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    return double.NaN;
                }
            }
            return double.NaN;
        }

        public override string ToString()
        {
            object value = NativeValue();
            return value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>空参数数组</summary>
        internal static readonly JsInstance[] EmptyInstanceArr = new JsInstance[0];

        /// <summary>字符串值</summary>
        internal string ToStringValue()
        {
            return ToString();
        }

        /// <summary>32 位整数值，NaN 与无穷为 0</summary>
        internal int ToInt32()
        {
            double d = ToNumber();
            return double.IsNaN(d) || double.IsInfinity(d) ? 0 : (int)d;
        }

        /// <summary>64 位整数值，NaN 与无穷为 0</summary>
        internal long AsLong()
        {
            double d = ToNumber();
            return double.IsNaN(d) || double.IsInfinity(d) ? 0 : (long)d;
        }

        /// <summary>布尔值</summary>
        internal bool AsBoolean()
        {
            return ToBoolean();
        }

        // 调用处使用的同义名
        internal string AsString() { return ToStringValue(); }
        internal string GetString() { return ToStringValue(); }
        internal string ToText() { return ToStringValue(); }
        internal string ToStr() { return ToStringValue(); }
        internal string ToValueString() { return ToStringValue(); }
        internal int IntegerValue { get { return ToInt32(); } }
        internal int ToInteger() { return ToInt32(); }
        internal int ToInt() { return ToInt32(); }
        internal int AsInt32() { return ToInt32(); }
        internal int AsInt() { return ToInt32(); }
        internal int GetInt() { return ToInt32(); }
        internal double AsDouble() { return ToNumber(); }
        internal double ToValueDouble() { return ToNumber(); }
        #endregion

        #region Copy
        /// <summary>把本对象的状态复制到目标对象</summary>
        internal virtual void CopyTo(JsInstance other, bool move)
        {
            CopyPropertiesTo(other, move);
        }

        internal virtual void CopyPropertiesTo(JsInstance clone, bool deep)
        {
            CopyValueTo(clone, deep);
        }

        /// <summary>基类的复制终点：复制本地值</summary>
        internal virtual void CopyValueTo(JsInstance clone, bool deep)
        {
            clone.AssignValue(NativeValue());
        }
        #endregion

        /// <summary>作为属性值时的特性</summary>
        private PropertyAttributes attributes;

        internal PropertyAttributes GetAttributes()
        {
            return attributes;
        }

        #region 声明信息
        /// <summary>声明本值的变量名</summary>
        private string declaredName;

        /// <summary>声明本值时给出的类型（类的构造函数或类对象）</summary>
        private JsInstance declaredType;

        internal string GetDeclaredName()
        {
            return declaredName;
        }

        internal void SetDeclaredName(string value)
        {
            declaredName = value;
        }

        internal JsInstance GetDeclaredType()
        {
            return declaredType;
        }

        internal void SetDeclaredType(JsInstance value)
        {
            declaredType = value;
        }
        #endregion

        /// <summary>取得本值的构造函数</summary>
        internal virtual JsConstructor GetConstructor()
        {
            return null;
        }

        /// <summary>值的源代码形式</summary>
        internal virtual string GetSourceText()
        {
            return ToString();
        }

        internal virtual object CallFunction(IZmScriptVisitor visitor, string functionName, params JsInstance[] parameters)
        {
            return null;
        }
    }
}
