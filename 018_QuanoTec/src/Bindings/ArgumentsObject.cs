/*
 * Builds the script arguments object. Each passed value is stored as a non-enumerable indexed
 * property, alongside callee and a length accessor. Count, ToNumber and length all read the same
 * length field, which SetCount can change without touching the indexed properties.
 */
using System;

namespace Bindings
{
    [global::System.Serializable]
    internal class ArgumentsObject : DallaRen.Native.JsObject
    {
        internal const string CalleeKey = "callee";

        int length;
        DallaRen.Native.IGlobal Global;
        Binding.ValueDescriptor calleeDescriptor;

        /// <summary>
        /// 获得当前ARGUMENTS对象对应的函数对象
        /// </summary>
        protected DallaRen.Native.JsFunction Callee
        {
            get { return GetProperty(Core2.ResourceKeys.CalleeField()) as DallaRen.Native.JsFunction; }
            set { SetProperty(Core2.ResourceKeys.CalleeField(), value); }
        }

        internal ArgumentsObject(DallaRen.Native.IGlobal global, DallaRen.Native.JsFunction function, DallaRen.Native.JsInstance[] args)
            : base(global.ObjectClass.InstancePrototype)
        {
            this.Global = global;
            // With two arguments, this defines properties "0" and "1", both non-enumerable.
            for (int i = 0; i < args.Length; i++)
            {
                Binding.ValueDescriptor descriptor = new Binding.ValueDescriptor(this, i.ToString(), args[i]);
                descriptor.SetEnumerable(false);
                DefineOwnProperty(descriptor);
            }

            length = args.Length;
            calleeDescriptor = new Binding.ValueDescriptor(this, Core2.ResourceKeys.CalleeField(), function);
            calleeDescriptor.SetEnumerable(false);
            DefineOwnProperty(calleeDescriptor);
            // length is an accessor rather than a stored value, so each read calls GetNumberValue
            // and reflects any later SetCount.
            DataAccess.TypedAccessorDescriptor<ArgumentsObject> lengthDescriptor = new DataAccess.TypedAccessorDescriptor<ArgumentsObject>(global, this, Core2.ResourceKeys.SizeField(), GetNumberValue);
            lengthDescriptor.SetEnumerable(false);
            DefineOwnProperty(lengthDescriptor);
        }

        /// <summary>
        /// Returns false no matter how many arguments there are.
        /// </summary>
        internal override bool IsEmpty()
        {
            return false;
        }

        /// <summary>
        /// Always returns false, even when arguments are present.
        /// </summary>
        internal override bool IsTruthy()
        {
            return false;
        }

        internal override double ToNumber()
        {
            return Count();
        }

        internal override int Count()
        {
            return length;
        }

        internal override void SetCount(int value)
        {
            length = value;
        }

        internal override string GetClassName()
        {
            return Core2.ResourceKeys.ArgumentsClassName();
        }

        /// <summary>
        /// Reads the field of the object it is given, not of this instance.
        /// </summary>
        internal DallaRen.Native.JsInstance GetNumberValue(ArgumentsObject arg)
        {
            return Global.NumberClass.CreateInstance(arg.length);
        }
    }
}
