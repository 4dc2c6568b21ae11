using System;

namespace DallaRen.Native
{
    /// <summary>
    /// 在脚本值与 CLR 值之间转换。
    /// </summary>
    public class Marshaller
    {
        private readonly IGlobal global;

        internal Marshaller(IGlobal global)
        {
            this.global = global;
        }

        /// <summary>脚本值转为 CLR 类型 T</summary>
        internal T MarshalJsValue<T>(JsInstance value)
        {
            if (value == null || value == JsUndefined.Instance || value == JsNull.Instance)
            {
                return default(T);
            }
            if (value is T)
            {
                return (T)(object)value;
            }
            object native = value.NativeValue();
            if (native == null || native is T)
            {
                return (T)native;
            }
            if (typeof(T) == typeof(object))
            {
                return (T)native;
            }
            return (T)Convert.ChangeType(native, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        /// <summary>CLR 值转为脚本值</summary>
        internal JsInstance MarshalClrValue<T>(T value)
        {
            return global.WrapClr(value);
        }
    }
}
