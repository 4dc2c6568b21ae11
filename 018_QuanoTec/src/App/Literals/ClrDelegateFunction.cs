/*
 * Exposes CLR delegates to scripts as callable functions. ClrDelegateFunction converts each script
 * argument to the delegate's declared parameter type, invokes the delegate by reflection, and
 * hands the result to the visitor through Return, wrapping plain CLR objects first.
 * ClrGenericFunction<T0> does no conversion: it passes the receiver as T0, plus the raw argument
 * array and generic type arguments when its delegate takes them. The constructor used fixes which
 * of the three delegate shapes is called. Both classes unwrap TargetInvocationException so the
 * exception thrown inside the delegate reaches the caller.
 */
using System;
using System.Reflection;
using DallaRen.Expressions;
using DallaRen.Native;

namespace App.Literals
{
    [Serializable]
    internal class ClrDelegateFunction : JsFunction
    {
        Delegate target;

        internal Delegate GetDelegate()
        {
            return target;
        }

        internal void SetDelegate(Delegate value)
        {
            target = value;
        }

        private ParameterInfo[] parameterInfos;

        internal ParameterInfo[] GetParameterInfos()
        {
            return parameterInfos;
        }

        internal void SetParameterInfos(ParameterInfo[] value)
        {
            parameterInfos = value;
        }

        internal ClrDelegateFunction(Delegate d, JsObject e)
            : base(e)
        {
            this.SetDelegate(d);
            // Parameter info is cached once here; Execute reads parameter types from this cache
            // but sizes its argument array from the delegate again.
            this.SetParameterInfos(d.Method.GetParameters());
        }

        internal override JsInstance Execute(IZmScriptVisitor v, JsDictionaryObject o, JsInstance[] args)
        {
            // The array is sized by the delegate's parameters, not by args. Missing trailing
            // arguments stay null, and args beyond the parameters are ignored.
            object[] oa = new object[GetDelegate().Method.GetParameters().Length];
            for (int i = 0; i < Math.Min(args.Length, oa.Length); i++)
            {
                // Each argument is tried in order: passed as the script value itself when the
                // parameter accepts that script type, else as its native value if that fits, else
                // converted by the marshaller. For example, an int parameter given a NumericObject
                // receives the boxed int from NativeValue.
                if (typeof(JsInstance).IsAssignableFrom(GetParameterInfos()[i].ParameterType)
                    && GetParameterInfos()[i].ParameterType.IsInstanceOfType(args[i]))
                {
                    oa[i] = args[i];
                }
                else if (GetParameterInfos()[i].ParameterType.IsInstanceOfType(args[i].NativeValue()))
                {
                    oa[i] = args[i].NativeValue();
                }
                else
                {
                    oa[i] = v.Global.Marshaller.MarshalJsValue<object>(args[i]);
                }
            }
            object obj;
            try
            {
                obj = GetDelegate().DynamicInvoke(oa);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
            catch (Exception exc)
            {
                if (exc.InnerException is JsException)
                {
                    throw exc.InnerException;
                }
                else
                {
                    throw;
                }
            }
            // A null result becomes undefined, script values pass through unchanged, and any other
            // CLR object is wrapped by Global.WrapClr before being returned through the visitor.
            if (obj != null)
            {
                if (typeof(JsInstance).IsInstanceOfType(obj))
                {
                    v.Return(obj as JsInstance);
                }
                else
                {
                    v.Return(v.Global.WrapClr(obj));
                }
            }
            else
            {
                v.Return(JsUndefined.Instance);
            }
            // The result reaches the caller only through v.Return; this return value is always
            // null.
            return null;
        }

        public override string ToString()
        {
            return string.Format(Core2.ResourceKeys.bupc(), GetDelegate().Method.Name);
        }
    }

    [Serializable]
    internal class ClrGenericFunction<T0> : JsFunction where T0 : JsInstance
    {
        /// <summary>
        /// del holds one of three delegate shapes, and value_argument and vistorwithgenerics record
        /// which one so ExecuteWithTypes can build the matching argument list.
        /// </summary>
        Delegate del;
        /// <summary>
        /// -1 means the reported Count comes from the base class.
        /// </summary>
        int length;
        bool value_argument;
        bool vistorwithgenerics;

        private ClrGenericFunction(bool c, JsObject e)
            : base(e)
        {
            this.value_argument = c;
        }
        internal ClrGenericFunction(Func<T0, JsInstance[], JsInstance> d, JsObject e)
            : this(d, -1, e)
        {

        }
        /// <summary>
        /// This form also sets value_argument through the chained constructor, but
        /// vistorwithgenerics is tested first, so the three-argument call is the one used.
        /// </summary>
        internal ClrGenericFunction(Func<T0, JsInstance[], MemType[] , JsInstance> d, JsObject e)
            : this(true,  e)
        {
            this.vistorwithgenerics = true;
            this.del = d;
            this.length = -1;
        }
        internal ClrGenericFunction(Func<T0, JsInstance[], JsInstance> d, int length, JsObject e)
            : this(true, e)
        {
            this.del = d;
            this.length = length;
        }

        internal ClrGenericFunction(Func<T0, JsInstance> d, JsObject e)
            : this(d, -1, e)
        {

        }

        internal ClrGenericFunction(Func<T0, JsInstance> d, int length, JsObject e)
            : this(false,e)
        {
            this.del = d;
            this.length = length;
        }
        internal override JsInstance Execute(IZmScriptVisitor v, JsDictionaryObject o, JsInstance[] args)
        {
            return ExecuteWithTypes(v, o, args, null);
        }
        /// <summary>
        /// When reached through Execute, gargs is null, so a generics-aware delegate receives null
        /// as its third argument.
        /// </summary>
        internal override JsInstance ExecuteWithTypes(IZmScriptVisitor v, JsDictionaryObject o, JsInstance[] args, MemType[] gargs)
        {

            try
            {
                JsInstance result;
                if (vistorwithgenerics)
                {
                    // The receiver o is passed as the T0 argument; if it is not a T0,
                    // DynamicInvoke throws ArgumentException, which is handled below.
                    result = del.DynamicInvoke(new object[] { o, args, gargs }) as JsInstance;
                }
                else if (value_argument)
                {
                    result = del.DynamicInvoke(new object[] { o, args }) as JsInstance;
                }
                else
                {
                    result = del.DynamicInvoke(new object[] { o }) as JsInstance;
                }
                // Unlike ClrDelegateFunction, the result is both pushed to the visitor and
                // returned; a non-JsInstance result becomes null through the as cast and is passed
                // on as null, not undefined.
                v.Return(result);
                return result;
            }
            catch (TargetInvocationException exp)
            {
                throw exp.InnerException;
            }
            catch (ArgumentException)
            {
                JsFunction fun = o.GetProperty(Core2.ResourceKeys.beer()) as JsFunction;
                throw new JsException(v.Global.TypeErrorClass.CreateError(fun == null ? Core2.ResourceKeys.bupe() : fun.GetFunctionName()));
            }
            catch (Exception exp)
            {
                if (exp.InnerException is JsException)
                {
                    throw exp.InnerException;
                }
                else
                {
                    throw;
                }
            }
        }

        internal override int Count()
            {
                // For example, a length of 2 makes Count return 2, while -1 defers to
                // base.Count().
                if (this.length == -1)
                {
                    return base.Count();
                }
                return this.length;
            }

        public override string ToString()
        {
            return string.Format(Core2.ResourceKeys.bupc(), del.Method.Name);
        }
    }
}
