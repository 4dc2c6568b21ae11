using System;
using App.Literals;
using DallaRen.Expressions;

namespace DallaRen.Native
{
    /// <summary>
    /// Function 构造函数：把本地委托包装成脚本函数，或由函数体创建脚本函数。
    /// CreateNativeFunction 是包装委托的方法，其余名称是调用处使用的同义名。
    /// </summary>
    [Serializable]
    public class JsFunctionConstructor : JsConstructor
    {
        internal JsFunctionConstructor(IGlobal global, JsObject functionPrototype)
            : base(global, functionPrototype)
        {
            DefineProperty(JsFunction.PrototypeKey, functionPrototype, PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal global)
        {
            GetPrototype().DefineProperty(JsFunction.ConstructorNameKey, this, PropertyAttributes.DontEnum);
        }

        #region 包装委托
        internal JsFunction CreateNativeFunction<T>(Func<T, JsInstance[], JsInstance> impl) where T : JsInstance
        {
            return new ClrGenericFunction<T>(impl, GetPrototype());
        }

        internal JsFunction CreateNativeFunction<T>(Func<T, JsInstance[], JsInstance> impl, int length) where T : JsInstance
        {
            return new ClrGenericFunction<T>(impl, length, GetPrototype());
        }

        internal JsFunction CreateNativeFunction<T>(Func<T, JsInstance[], MemType[], JsInstance> impl) where T : JsInstance
        {
            return new ClrGenericFunction<T>(impl, GetPrototype());
        }

        internal JsFunction CreateNativeFunction<T>(Func<T, JsInstance> impl) where T : JsInstance
        {
            return new ClrGenericFunction<T>(impl, GetPrototype());
        }

        internal JsFunction CreateNativeFunction<T>(Func<T, JsInstance> impl, int length) where T : JsInstance
        {
            return new ClrGenericFunction<T>(impl, length, GetPrototype());
        }

        internal JsFunction CreateNativeFunction(Delegate impl)
        {
            return new ClrDelegateFunction(impl, GetPrototype());
        }

        internal JsFunction Wrap<T>(Func<T, JsInstance[], JsInstance> impl) where T : JsInstance { return CreateNativeFunction(impl); }
        internal JsFunction Wrap<T>(Func<T, JsInstance[], JsInstance> impl, int length) where T : JsInstance { return CreateNativeFunction(impl, length); }
        internal JsFunction Wrap<T>(Func<T, JsInstance> impl) where T : JsInstance { return CreateNativeFunction(impl); }
        internal JsFunction New<T>(Func<T, JsInstance[], JsInstance> impl) where T : JsInstance { return CreateNativeFunction(impl); }
        internal JsFunction New<T>(Func<T, JsInstance[], JsInstance> impl, int length) where T : JsInstance { return CreateNativeFunction(impl, length); }
        internal JsFunction CreateFunction<T>(Func<T, JsInstance[], JsInstance> impl) where T : JsInstance { return CreateNativeFunction(impl); }
        internal JsFunction CreateFunction<T>(Func<T, JsInstance[], JsInstance> impl, int length) where T : JsInstance { return CreateNativeFunction(impl, length); }
        internal JsFunction Create<T>(Func<T, JsInstance[], JsInstance> impl) where T : JsInstance { return CreateNativeFunction(impl); }
        internal JsFunction Create<T>(Func<T, JsInstance[], JsInstance> impl, int length) where T : JsInstance { return CreateNativeFunction(impl, length); }
        internal JsFunction CreateJsObject<T>(Func<T, JsInstance[], JsInstance> impl) where T : JsInstance { return CreateNativeFunction(impl); }
        internal JsFunction DefineTwo<T>(Func<T, JsInstance[], JsInstance> impl) where T : JsInstance { return CreateNativeFunction(impl); }
        internal JsFunction CreateDelegate<T>(Func<T, JsInstance[], JsInstance> impl) where T : JsInstance { return CreateNativeFunction(impl); }
        internal JsFunction CreateEmptyFunctionObject<T>(Func<T, JsInstance[], JsInstance> impl) where T : JsInstance { return CreateNativeFunction(impl); }
        internal JsFunction CreateNewFunction<T>(Func<T, JsInstance[], JsInstance> impl) where T : JsInstance { return CreateNativeFunction(impl); }
        #endregion

        /// <summary>没有函数体的空函数对象</summary>
        internal JsFunction CreateEmptyFunctionObject()
        {
            return new JsFunction(Global);
        }

        internal JsFunction CreateFunction()
        {
            return CreateEmptyFunctionObject();
        }

        internal JsFunction Create()
        {
            return CreateEmptyFunctionObject();
        }

        internal JsFunction CreateEmptyFunctionObject<T>() where T : JsInstance
        {
            return CreateEmptyFunctionObject();
        }

        /// <summary>new Function(...) 作为构造：返回空函数对象</summary>
        internal override JsObject Construct(JsInstance[] parameters, MemType[] genericArgs, IZmScriptVisitor visitor)
        {
            return CreateEmptyFunctionObject();
        }
    }
}
