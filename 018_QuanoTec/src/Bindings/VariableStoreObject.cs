/*
 * Exposes a VariableStore to the script engine as a JsObject; the constructors take the prototype
 * and either a new or a given store, and the methods pass writes and lookups on to the store's
 * dictionary.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using TalreLio.connector;
using QuanoTec.Sys.Formula;
using DallaRen.Native;


using DallaRen;
using DallaRen.Expressions;
using Storage;

namespace Bindings
{
    internal class VariableStoreObject : JsObject
    {
        private VariableStore store;

        internal VariableStoreObject(JsObject proto)
            : base(proto)
        {
            this.Store = new VariableStore();
        }

        internal VariableStoreObject( VariableStore _store, JsObject proto)
            : base(proto)
        {
            this.Store = _store;
        }

        internal virtual VariableStore Store
        {
            get
            {
                return store;
            }
            set
            {
                store = value;
            }
        }

        /// <summary>
        /// SetVariable and StoreVariable both call SetEntry and behave the same: an existing name
        /// is overwritten and a new one is added.
        /// </summary>
        internal void SetVariable(string name, object value)
        {
            this.Store.SetEntry(name, value);
        }

        internal void StoreVariable(string name, object value)
        {
            this.Store.SetEntry(name, value);
        }

        /// <summary>
        /// Only tests for the key, so a name stored with a null value still counts as present.
        /// </summary>
        public bool HasVariable(string name)
        {
            return this.Store.HasKey(name);
        }
    }
}
