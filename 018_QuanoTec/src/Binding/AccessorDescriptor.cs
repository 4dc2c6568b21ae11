/*
 * Property descriptor backed by script functions. Reads run the getter and writes run the setter
 * through the global's visitor, with the receiving object passed as this. It starts
 * non-enumerable.
 */
using System;
using DallaRen.Native;

namespace Binding
{
    [Serializable]
    internal class AccessorDescriptor : Descriptor
    {
        private IGlobal global;
        private JsFunction getFunction;
        private JsFunction setFunction;

        internal AccessorDescriptor(IGlobal global, JsDictionaryObject owner, string name) : base(owner, name)
        {
            this.global = global;
            SetEnumerable(false);
        }

        internal JsFunction GetGetter()
        {
            return getFunction;
        }

        internal void SetGetter(JsFunction value)
        {
            getFunction = value;
        }

        internal JsFunction GetSetter()
        {
            return setFunction;
        }

        internal void SetSetter(JsFunction value)
        {
            setFunction = value;
        }

        internal override bool IsAccessor()
        {
            return false;
        }

        internal override Descriptor Copy()
        {
            // The copy shares the same getter and setter function objects and keeps the owner and
            // name. The flags are copied one by one.
            AccessorDescriptor copy = new AccessorDescriptor(global, GetOwner(), GetName());
            copy.SetEnumerable(GetEnumerable());
            copy.SetWritable(GetWritable());
            copy.SetConfigurable(GetConfigurable());
            copy.SetGetter(GetGetter());
            copy.SetSetter(GetSetter());
            return copy;
        }

        internal override JsInstance ReadValue(JsDictionaryObject that)
        {
            // The getter runs with no arguments, and its result is read from visitor.Returned
            // afterwards, so this depends on ExecuteFunction leaving the return value there.
            global.Visitor.ExecuteFunction(GetGetter(), that, JsInstance.EmptyInstanceArr);
            return global.Visitor.Returned;
        }

        internal override void WriteValue(JsDictionaryObject that, JsInstance value)
        {
            if (GetSetter() == null)
            {
                // A getter-only accessor rejects writes with a script TypeError instead of
                // ignoring them.
                throw new JsException(global.TypeErrorClass.CreateEmptyError());
            }
            // The setter gets the written value as its only argument.
            global.Visitor.ExecuteFunction(GetSetter(), that, new JsInstance[] { value });
        }

        internal override DescriptorType GetDescriptorType()
        {
            return DescriptorType.Accessor;
        }
    }
}
