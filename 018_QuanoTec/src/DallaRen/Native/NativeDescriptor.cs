
/*
 * Descriptor that reads and writes a property through CLR delegates, not through a stored value or
 * script functions. A missing getter reads as undefined, and a missing setter makes writes a
 * silent no-op.
 */
namespace DallaRen.Native
{
    public class NativeDescriptor : Descriptor
    {
        private JsGetter getter;
        private JsSetter setter;

        internal NativeDescriptor(JsDictionaryObject owner, string name, JsGetter getter) : base(owner, name)
        {
            this.getter = getter;
            // The getter-only form is marked non-configurable. The two-delegate form leaves the
            // flags as the base constructor set them.
            SetConfigurable(false);
        }

        internal NativeDescriptor(JsDictionaryObject owner, string name, JsGetter getter, JsSetter setter) : base(owner, name)
        {
            this.getter = getter;
            this.setter = setter;
        }

        /// <summary>
        /// Keeps the source's delegates and all three flags but takes a new owner. Copy passes the
        /// current owner, so the copy matches the source.
        /// </summary>
        internal NativeDescriptor(JsDictionaryObject owner, NativeDescriptor source) : base(owner, source.GetName())
        {
            getter = source.getter;
            setter = source.setter;
            SetConfigurable(source.GetConfigurable());
            SetWritable(source.GetWritable());
            SetEnumerable(source.GetEnumerable());
        }

        internal override bool IsAccessor()
        {
            return false;
        }

        internal override Descriptor Copy()
        {
            return new NativeDescriptor(GetOwner(), this);
        }

        internal override JsInstance ReadValue(JsDictionaryObject that)
        {
            if (getter == null)
            {
                return JsUndefined.Instance;
            }
            return getter(that);
        }

        internal override void WriteValue(JsDictionaryObject that, JsInstance value)
        {
            if (setter != null)
            {
                setter(that, value);
            }
        }

        internal override DescriptorType GetDescriptorType()
        {
            return DescriptorType.Clr;
        }
    }
}
