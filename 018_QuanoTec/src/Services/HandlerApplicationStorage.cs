/*
 * A process-wide registry maps a Type to one stored object. Register adds an entry only when the
 * type is not yet present. Get<T0> looks it up by typeof(T0) and throws RegistryException when
 * nothing is stored. The instance is reached through Instance.
 */
using System;
using System.Collections.Generic;
using Core2;

namespace Services {
    internal class TypeRegistry {
        private TypeRegistry() { 
        }

        private static readonly TypeRegistry instance = new TypeRegistry();

        /// <summary>
        /// Static, so every caller shares this single map.
        /// </summary>
        private static Dictionary<Type, object> entries = new Dictionary<Type, object>();

        internal T0 Get<T0>(string messageKey) {
            var type = typeof(T0);
            if (!entries.ContainsKey(type)) {
                // The message text is looked up from messageKey and formatted with the missing
                // type's full name.
                throw new RegistryException(string.Format(QuanoTec.Sys.Resources.Lang.GetString(messageKey, ResourceKeys.aslp()), type.FullName));
            }
            // Lookup uses the exact type. A value registered under a base type is not found when
            // Get is called with a derived type.
            return (T0)entries[type];
        }

        internal void Register(Type type, object value) {
            // A second Register for the same type is ignored, so the first value stays.
            if (!entries.ContainsKey(type)) {
                entries.Add(type, value);
            }
        }

        internal static TypeRegistry Instance() {
            return instance;
        }
    }
    internal class RegistryException : Exception {
        internal RegistryException() { }

        internal RegistryException(string message) : base(message) 
        { 
        }

        internal RegistryException(string message, Exception innerException) : base(message, innerException) 
        { 
        }
    }
}
