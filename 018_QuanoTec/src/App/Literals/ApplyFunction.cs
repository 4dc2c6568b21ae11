/*
 * Implements script apply: it calls the function that apply is invoked on, with an explicit this
 * value and with arguments copied out of an array-like object.
 */
using System;
namespace App.Literals
{

    [Serializable]
    internal class ApplyFunction : DallaRen.Native.JsFunction
    {
        internal ApplyFunction(DallaRen.Native.JsFunctionConstructor constructor)
            : base(constructor.GetPrototype())
        {
            // Defines a read-only size property with the value 2.
            this.DefineProperty(Core2.ResourceKeys.SizeField(), constructor.Global.NumberClass.CreateInstance(2d), DallaRen.Native.PropertyAttributes.ReadOnly);
        }

        internal override DallaRen.Native.JsInstance Execute(DallaRen.Expressions.IZmScriptVisitor visitor, DallaRen.Native.JsDictionaryObject this_obj, DallaRen.Native.JsInstance[] args)
        {
            // The receiver must be a script function; anything else throws an ArgumentException.
            DallaRen.Native.JsFunction func = this_obj as DallaRen.Native.JsFunction;
            if (func == null)
                throw new ArgumentException(Core2.ResourceKeys.FunctionError());

            DallaRen.Native.JsDictionaryObject thisobj;
            if (args.Length >= 1)
            {
                // A first argument that is not a JsDictionaryObject leaves thisobj null. With no
                // arguments at all, the global object is used.
                thisobj = args[0] as DallaRen.Native.JsDictionaryObject;
            }
            else
            {
                thisobj = visitor.Global as DallaRen.Native.JsDictionaryObject;
            }
            //如果有参数数组，那么读取参数数组

            DallaRen.Native.JsInstance[] function_args;
            // The shared placeholder is treated the same as a missing second argument. Otherwise
            // the argument must be a JsObject, or a TypeError is thrown. Its elements are read as
            // properties "0" up to Count()-1; with Count() of 3, keys "0", "1" and "2" are read.
            if (args.Length >= 2 && args[1] != Bindings.JsPlaceholderObject.Shared)
            {
                DallaRen.Native.JsObject obj = args[1] as DallaRen.Native.JsObject;
                if (obj == null)
                {
                    throw new DallaRen.Native.JsException(visitor.Global.TypeErrorClass.CreateError(Core2.ResourceKeys.FunctionExecError()));
                }

                function_args = new DallaRen.Native.JsInstance[obj.Count()];
                for (int i = 0; i < obj.Count(); i++)
                {
                    function_args[i] = obj.GetProperty(i.ToString());
                }
            }
            else
            {
                function_args = DallaRen.Native.JsInstance.EmptyInstanceArr;
            }

            visitor.ExecuteFunction(func, thisobj, function_args);

            // ExecuteFunction leaves the call's value in visitor.Result, and that value is
            // returned.
            return visitor.Result;
        }
    }
}
