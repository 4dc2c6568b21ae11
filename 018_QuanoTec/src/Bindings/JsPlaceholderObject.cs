/*
 * Supplies an inert script object whose reads return empty defaults and whose writes are ignored.
 * It has no properties and zero length, is falsy and reads as 0, and property lookups give
 * undefined with no descriptor. A shared instance is kept in Shared, though the internal
 * constructor lets the assembly make more.
 */
using App.Literals;

namespace Bindings
{
    using App.Caching;
    using Utilities;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using DallaRen.Expressions;
    using DallaRen.Native;

    [Serializable, DefaultMember("Item")]
    internal class JsPlaceholderObject : JsObject
    {
        internal JsPlaceholderObject()
        {
        }

        /// <summary>
        /// The object holds no state, so one instance can be reused wherever a placeholder is
        /// needed.
        /// </summary>
        internal static JsPlaceholderObject Shared = new JsPlaceholderObject();

        [SpecialName]
        internal override object NativeValue()
        {
            return null;
        }

        [SpecialName]
        internal override void AssignValue(object value)
        {
        }

        [SpecialName]
        internal override bool IsEmpty()
        {
            return false;
        }

        [SpecialName]
        internal override string GetClassName()
        {
            return Core2.ResourceKeys.brdu();
        }

        [SpecialName]
        internal override string GetTypeName()
        {
            return Core2.ResourceKeys.ahwp();
        }

        [SpecialName]
        internal override int Count()
        {
            return 0;
        }

        /// <summary>
        /// Ignored, so Count keeps returning 0 after any SetCount.
        /// </summary>
        [SpecialName]
        internal override void SetCount(int newLength)
        {
        }

        internal override bool IsTruthy()
        {
            return false;
        }

        internal override double ToNumber()
        {
            return 0.0;
        }

        /// <summary>
        /// Definitions are dropped, so HasProperty stays false and GetProperty keeps returning
        /// undefined afterwards.
        /// </summary>
        internal override void DefineOwnProperty(Descriptor descriptor)
        {
            return;
        }

        internal override bool HasProperty(string name)
        {
            return false;
        }

        internal override void Delete3(string name)
        {
        }

        [SpecialName]
        internal override JsInstance GetProperty(string name)
        {
            return JsUndefined.Instance;
        }

        /// <summary>
        /// Returns the same text as GetTypeName.
        /// </summary>
        public override string ToString()
        {
            return Core2.ResourceKeys.ahwp();
        }

        internal override Descriptor GetDescriptor(string name)
        {
            return null;
        }

        internal override IEnumerable<string> EnumerateKeys()
        {
            // A new empty array on each call, so enumeration yields no keys.
            return new string[0];
        }

        [SpecialName]
        internal override void SetProperty(string name, JsInstance value)
        {
        }
    }
}
