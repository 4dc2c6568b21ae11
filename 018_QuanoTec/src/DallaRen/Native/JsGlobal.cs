using System;
using DallaRen.Expressions;

namespace DallaRen.Native
{
    /// <summary>
    /// 全局对象：建立各内置类的构造函数并以其名称登记为全局属性。
    /// </summary>
    [Serializable]
    public class JsGlobal : JsObject, IGlobal
    {
        public JsFunctionConstructor FunctionClass { get; private set; }
        public JsStringConstructor StringClass { get; private set; }
        public JsBooleanConstructor BooleanClass { get; private set; }
        public JsNumberConstructor NumberClass { get; private set; }
        public JsObjectConstructor ObjectClass { get; private set; }
        public JsIntConstructor IntClass { get; private set; }
        public JsLongConstructor LongClass { get; private set; }
        public JsDoubleConstructor DoubleClass { get; private set; }
        public JsFloatConstructor FloatClass { get; private set; }
        public JsDecimalConstructor DecimalClass { get; private set; }
        public JsDateConstructor DateClass { get; private set; }
        public JsArrayConstructor ArrayClass { get; private set; }
        public JsRegExpConstructor RegExpClass { get; private set; }
        public JsErrorConstructor ErrorClass { get; private set; }
        public JsErrorConstructor TypeErrorClass { get; private set; }
        public JsErrorConstructor SyntaxErrorClass { get; private set; }
        public JsErrorConstructor RangeErrorClass { get; private set; }
        public JsErrorConstructor ReferenceErrorClass { get; private set; }
        public Marshaller Marshaller { get; private set; }
        public IZmScriptVisitor Visitor { get; private set; }
        public Options Options { get; set; }
        public DataAccess2.IGlobalContext GlobalContext { get; set; }
        public JsInstance NaN { get; private set; }

        public JsGlobal(IZmScriptVisitor visitor, Options options)
        {
            Visitor = visitor;
            Options = options;
            Marshaller = new Marshaller(this);

            // Function 与 Object 互为前提：先建两个原型，再建构造函数。
            var objectPrototype = new JsObject();
            var functionPrototype = new JsObject(objectPrototype);
            FunctionClass = new JsFunctionConstructor(this, functionPrototype);
            ObjectClass = new JsObjectConstructor(this, functionPrototype, objectPrototype);

            StringClass = new JsStringConstructor(this);
            BooleanClass = new JsBooleanConstructor(this);
            NumberClass = new JsNumberConstructor(this);
            IntClass = new JsIntConstructor(this);
            LongClass = new JsLongConstructor(this);
            DoubleClass = new JsDoubleConstructor(this);
            FloatClass = new JsFloatConstructor(this);
            DecimalClass = new JsDecimalConstructor(this);
            DateClass = new JsDateConstructor(this);
            ArrayClass = new JsArrayConstructor(this);
            RegExpClass = new JsRegExpConstructor(this);
            ErrorClass = new JsErrorConstructor(this, "Error");
            TypeErrorClass = new JsErrorConstructor(this, "TypeError");
            SyntaxErrorClass = new JsErrorConstructor(this, "SyntaxError");
            RangeErrorClass = new JsErrorConstructor(this, "RangeError");
            ReferenceErrorClass = new JsErrorConstructor(this, "ReferenceError");
            NaN = NumberClass.CreateNumber(double.NaN);

            JsConstructor[] constructors =
            {
                FunctionClass, ObjectClass, StringClass, BooleanClass, NumberClass, IntClass, LongClass, DoubleClass,
                FloatClass, DecimalClass, DateClass, ArrayClass, RegExpClass, ErrorClass, TypeErrorClass,
                SyntaxErrorClass, RangeErrorClass, ReferenceErrorClass
            };
            foreach (var constructor in constructors)
            {
                constructor.Initialize(this);
                if (!string.IsNullOrEmpty(constructor.GetFunctionName()))
                {
                    DefineProperty(constructor.GetFunctionName(), constructor, PropertyAttributes.DontEnum);
                }
            }
        }

        public bool HasOption(Options option)
        {
            return (Options & option) == option;
        }

        /// <summary>CLR 值包装成脚本值：基本类型转为对应的脚本值，其余包成对象</summary>
        public JsInstance WrapClr(object value)
        {
            if (value == null)
            {
                return JsNull.Instance;
            }
            if (value is JsInstance)
            {
                return (JsInstance)value;
            }
            if (value is string || value is char)
            {
                return StringClass.CreateString(value.ToString());
            }
            if (value is bool)
            {
                return BooleanClass.CreateBoolean((bool)value);
            }
            if (value is DateTime)
            {
                return DateClass.CreateFromDateTime((DateTime)value);
            }
            switch (Type.GetTypeCode(value.GetType()))
            {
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
                    return NumberClass.CreateNumber(Convert.ToDouble(value));
            }
            return new JsObject(value, ObjectClass.GetPrototype());
        }
    }
}
