/*
 * Descriptor that forwards reads, writes and the deleted flag to another descriptor, and that also
 * holds a scope object. Aliasing an alias follows it to that alias's own target, so chains stay
 * one level deep.
 */
using DallaRen.Native;

namespace Binding
{
    internal class AliasDescriptor : Descriptor
    {
        private Descriptor target;
        private JsDictionaryObject scope;

        internal AliasDescriptor(JsDictionaryObject owner, string name, Descriptor source, JsDictionaryObject scope) : base(owner, name)
        {
            // A true IsAccessor is taken to mean the source is an AliasDescriptor. Any other class
            // answering true would make this cast null.
            if (source.IsAccessor())
            {
                AliasDescriptor alias = source as AliasDescriptor;
                target = alias.target;
                this.scope = alias.scope;
            }
            else
            {
                target = source;
            }
            SetEnumerable(true);
            SetConfigurable(true);
            SetWritable(true);
            this.scope = scope;
        }

        internal JsDictionaryObject GetScope()
        {
            return scope;
        }

        internal override bool IsAccessor()
        {
            return true;
        }

        /// <summary>
        /// Deletion state always mirrors the target; assignments are silently dropped.
        /// </summary>
        public override bool isDeleted
        {
            get
            {
                return target.isDeleted;
            }
            set
            {
            }
        }

        internal override Descriptor Copy()
        {
            // Passing this as the source makes the copy point straight at the same target, not at
            // this alias.
            AliasDescriptor copy = new AliasDescriptor(GetOwner(), GetName(), this, GetScope());
            copy.SetConfigurable(GetConfigurable());
            copy.SetWritable(GetWritable());
            copy.SetEnumerable(GetEnumerable());
            return copy;
        }

        internal override JsInstance ReadValue(JsDictionaryObject that)
        {
            return target.ReadValue(that);
        }

        internal override void WriteValue(JsDictionaryObject that, JsInstance value)
        {
            target.WriteValue(that, value);
        }

        internal override DescriptorType GetDescriptorType()
        {
            return DescriptorType.Value;
        }
    }
}
