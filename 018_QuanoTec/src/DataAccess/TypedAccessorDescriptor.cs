/*
 * Accessor descriptor built from typed CLR delegates. Each delegate is wrapped as a native script
 * function, tagged as a property getter or setter, and named after the property.
 */
using System;
using Binding;
using DallaRen.Native;

namespace DataAccess
{
    [Serializable]
    internal class TypedAccessorDescriptor<T> : AccessorDescriptor where T : JsInstance
    {
        internal TypedAccessorDescriptor(IGlobal global, JsDictionaryObject owner, string name, Func<T, JsInstance> getter) : base(global, owner, name)
        {
            SetGetter(global.FunctionClass.CreateNativeFunction<T>(getter));
            GetGetter().functionType = FunctionTypeEnum.ProperityGet;
            GetGetter().SetFunctionName(name);
        }

        /// <summary>
        /// Chaining to the getter constructor means the getter is always set first. The setter
        /// delegate gets the written value as a one-element array, because
        /// AccessorDescriptor.WriteValue passes it that way.
        /// </summary>
        internal TypedAccessorDescriptor(IGlobal global, JsDictionaryObject owner, string name, Func<T, JsInstance> getter, Func<T, JsInstance[], JsInstance> setter) : this(global, owner, name, getter)
        {
            SetSetter(global.FunctionClass.CreateNativeFunction<T>(setter));
            GetSetter().functionType = FunctionTypeEnum.ProperitySet;
            GetSetter().SetFunctionName(name);
        }
    }
}
