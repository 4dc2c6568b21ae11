using System;
using Binding;

namespace DallaRen.Native
{
    /// <summary>
    /// Represents a property descriptor.
    /// </summary>
    [Serializable]
    public abstract class Descriptor
    {
        string iname;
        bool iwritable;
        bool iconfigurable;
        bool ienumerable;
        JsDictionaryObject iholder;

        /// <summary>
        /// The state of the descriptor, if the descriptor is deleted, the value is true.
        /// </summary>
        public virtual bool isDeleted { get; set; }

        internal virtual void deleted()
        {
            this.isDeleted = true;
        }

        /// <summary>
        /// Always false: no descriptor reports itself as never deletable.
        /// </summary>
        internal bool IsNeverDeleted()
        {
            return false;
		}

		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		internal string GetName()
        {
            return iname;
        }

        /// <summary>
        /// Sets the name of the property.
        /// </summary>
        internal void SetName(string value)
        {
            iname = value;
        }

        /// <summary>
        /// Gets the values whether the property is writable. If not, false.
        /// </summary>
        internal bool GetWritable()
        {
            return iwritable;
        }

        internal void SetWritable(bool value)
        {
            iwritable = value;
        }

        /// <summary>
        /// Gets the value whether the property is deletable. If not, false.
        /// </summary>
        internal bool GetConfigurable()
        {
            return iconfigurable;
        }

        internal void SetConfigurable(bool value)
        {
            iconfigurable = value;
        }

        /// <summary>
        /// Gets the value whether the property is enumerable by for...in...statements. If not, false.
        /// </summary>
        internal bool GetEnumerable()
        {
            return ienumerable;
        }

        internal void SetEnumerable(bool value)
        {
            ienumerable = value;
        }

        /// <summary>
        /// Gets the holder of the descriptor.
        /// </summary>
        internal JsDictionaryObject GetOwner()
        {
            return iholder;
        }

        internal void SetOwner(JsDictionaryObject value)
        {
            iholder = value;
        }

        internal abstract bool IsAccessor();

        internal abstract Descriptor Copy();

        /// <summary>
        /// Gets or sets the value of the property.
        /// </summary>
        internal abstract JsInstance ReadValue(JsDictionaryObject owner);
        internal abstract void WriteValue(JsDictionaryObject owner, JsInstance value);

        /// <summary>
        /// Gets the type of the descriptor.
        /// </summary>
        internal abstract DescriptorType GetDescriptorType();

        /// <summary>
        /// Owner and name are set here; the writable, configurable and enumerable flags start
        /// false.
        /// </summary>
        internal Descriptor(JsDictionaryObject holder, string name)
        {
            this.SetOwner(holder);
            this.SetName(name);
        }
        /// <summary>
        /// Builds a descriptor from a script descriptor object. A js_desc whose class name does not
        /// match raises a TypeError.
        /// </summary>
        internal static Descriptor FromDescriptorObject(IGlobal global, JsDictionaryObject o, string name, JsInstance js_desc)
        {
            if (js_desc.GetClassName() != Core2.ResourceKeys.ajaf())
            {
                throw new JsException(global.TypeErrorClass.CreateError(Core2.ResourceKeys.ajag()));
            }
            JsObject obj = (JsObject)js_desc;
            // If the aizf or ajak key is present, the ahyn and ahym keys are rejected with a
            // TypeError before anything is built.
            if (obj.HasProperty(Core2.ResourceKeys.aizf()) || obj.HasProperty(Core2.ResourceKeys.ajak()))
            {
                if (obj.HasProperty(Core2.ResourceKeys.ahyn()) || obj.HasProperty(Core2.ResourceKeys.ahym()))
                {
                    throw new JsException(global.TypeErrorClass.CreateError(Core2.ResourceKeys.ajai()));
                }
            }

            Descriptor desc;
            JsInstance v = null;
            // The aizf key alone makes this a value descriptor. Otherwise an accessor descriptor
            // is built, even when no getter or setter is supplied.
            if (obj.HasProperty(Core2.ResourceKeys.aizf()))
            {
                desc = new ValueDescriptor(o, name, obj.GetProperty(Core2.ResourceKeys.aizf()));
            }
            else
            {
                desc = new AccessorDescriptor(global, o, name);
            }
            // Flags absent from the object keep their default false. Present ones are coerced with
            // IsTruthy.
            if (obj.TryGetValue(Core2.ResourceKeys.ajaj(), out v))
            {
                desc.SetEnumerable(v.IsTruthy());
            }
            if (obj.TryGetValue(Core2.ResourceKeys.ajak(), out v))
            {
                desc.SetWritable(v.IsTruthy());
            }
            if (obj.TryGetValue(Core2.ResourceKeys.ajah(), out v))
            {
                desc.SetConfigurable(v.IsTruthy());
            }

            // The cast below relies on the check above: when aizf is present, ahym and ahyn were
            // rejected, so here desc is an AccessorDescriptor. A non-function value raises a
            // TypeError.
            if (obj.TryGetValue(Core2.ResourceKeys.ahym(), out v))
            {
                if (!(v is JsFunction))
                {
                    throw new JsException(global.TypeErrorClass.CreateError(Core2.ResourceKeys.ajal()));
                }
                ((AccessorDescriptor)desc).SetGetter((JsFunction)v);
            }

            if (obj.TryGetValue(Core2.ResourceKeys.ahyn(), out v))
            {
                if (!(v is JsFunction))
                {
                    throw new JsException(global.TypeErrorClass.CreateError(Core2.ResourceKeys.ajam()));
                }
                ((AccessorDescriptor)desc).SetSetter((JsFunction)v);
            }
            return desc;
        }

        MemberNote member_node;

        internal MemberNote GetMemberNote()
        {
            return member_node;
        }

        internal void SetMemberNote(MemberNote note)
        {
            member_node = note;
        }
    }
}
