using System;
using App.Literals;
using Utilities;

namespace DallaRen.Native
{

    [Serializable]
    public class JsDoubleConstructor : JsNumberTConstructor<double>
    {
        internal JsDoubleConstructor(IGlobal global)
            : base(global)
        {
            SetFunctionName(Core2.ResourceKeys.ahvj());
            var structProto = global.ObjectClass.CreateWithConstructor(this);
            this.DefineProperty(JsFunction.PrototypeKey, structProto, PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override double ConvertToNumber(object value)
        {
            if (value == null) { return 0; }
            if (value is JsObject) return Convert.ToDouble((value as JsObject).NativeValue());
            else return Convert.ToDouble(value);
        }

        internal override JsValueLiteral<double> CreateInstance(double value) { return new DoubleValue(value, GetPrototype()); }

        /// <summary>
        /// Create a double instance with the value 0.
        /// </summary>
        /// <returns></returns>
        internal override JsValueLiteral<double> CreateInstance()
        {
            // The parameterless form delegates to the typed overload, so default instances share
            // the same prototype.
            return CreateInstance(0d);
        }


    }
}
