using System;
using Core2;
using DallaRen;
using DallaRen.Native;

namespace Binding
{
    /// <summary>
    /// Plain data property that holds a single value.
    /// </summary>
    [Serializable]
    internal class ValueDescriptor : Descriptor
    {
        private JsInstance value;

        internal ValueDescriptor(JsDictionaryObject owner, string name) : base(owner, name)
        {
            SetEnumerable(true);
            SetConfigurable(true);
            SetWritable(true);
        }

        /// <summary>
        /// Writability and configurability are set first by the chained constructor. WriteValue
        /// would throw if either were false.
        /// </summary>
        internal ValueDescriptor(JsDictionaryObject owner, string name, JsInstance value) : this(owner, name)
        {
            WriteValue(null, value);
        }

        internal override bool IsAccessor()
        {
            return false;
        }

        internal override Descriptor Copy()
        {
            // The value is written while the new copy is still writable and configurable. The
            // flags are copied only afterwards, so copying a read-only descriptor does not throw.
            ValueDescriptor copy = new ValueDescriptor(GetOwner(), GetName(), value);
            copy.SetEnumerable(GetEnumerable());
            copy.SetWritable(GetWritable());
            copy.SetConfigurable(GetConfigurable());
            return copy;
        }

        /// <summary>
        /// An unset or null value reads as undefined.
        /// </summary>
        internal override JsInstance ReadValue(JsDictionaryObject that)
        {
            return value ?? JsUndefined.Instance;
        }

        /// <summary>
        /// Writes throw when the descriptor is not writable or not configurable; DefineProperty
        /// marks ReadOnly through the configurable flag alone.
        /// </summary>
        internal override void WriteValue(JsDictionaryObject that, JsInstance value)
        {
            if (!GetWritable() || !GetConfigurable())
            {
                throw new DallaRen.DallaRenException(ResourceKeys.beex());
            }
            this.value = value;
        }

        internal override DescriptorType GetDescriptorType()
        {
            return DescriptorType.Value;
        }
    }
}
