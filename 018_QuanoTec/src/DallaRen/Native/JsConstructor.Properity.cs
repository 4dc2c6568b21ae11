using System;

namespace DallaRen.Native
{
    public abstract partial class JsConstructor
    {
        /// <summary>
        /// 输出调用时调用者的名称（为空时按 this 调用写出）
        /// </summary>
        internal string Caller { get; set; }

        /// <summary>
        /// 在原型上定义本地方法：接收者转为 T0，参数依次转为 T1、T2（见 GetValue），结果经 convert 转为脚本值。
        /// </summary>
        internal void AddProperity<T0, T1, T2, TR>(string name, Func<T0, T1, T2, TR> get, Func<TR, JsInstance> convert) where T0 : JsDictionaryObject
        {
            GetPrototype().DefineProperty(name, Global.FunctionClass.CreateNativeFunction<T0>((that, args) => convert(get(that, GetValue<T1>(args[0]), GetValue<T2>(args[1])))), PropertyAttributes.DontEnum);
        }

        internal void AddProperity<T0, T1, TR>(string name, Func<T0, T1, TR> get, Func<TR, JsInstance> convert) where T0 : JsDictionaryObject
        {
            GetPrototype().DefineProperty(name, Global.FunctionClass.CreateNativeFunction<T0>((that, args) => convert(get(that, GetValue<T1>(args[0])))), PropertyAttributes.DontEnum);
        }

        internal void AddProperity<T0, TR>(string name, Func<T0, TR> get, Func<TR, JsInstance> convert) where T0 : JsDictionaryObject
        {
            GetPrototype().DefineProperty(name, Global.FunctionClass.CreateNativeFunction<T0>((that, args) => convert(get(that))), PropertyAttributes.DontEnum);
        }
    }
}
