/*
 * A script-side object that carries a DataContext and a visitor, and offers that context as its
 * database provider through IDbProviderHolder. The one-argument constructor gives it a fresh
 * DataContext with an empty store and no providers, while the other shares the context passed in.
 * GetClassObject reads the "ZmScriptClass" property and throws unless it holds a ClassObject.
 */
using System;
using DallaRen.Native;
using DallaRen.Expressions;
using Core2;
using DataAccess2;
using App.Localization;

namespace App.Wrappers
{
    /// <summary>
    /// ZmScriptClass
    /// </summary>
    class ScriptObjectWrapper : JsObject , IDbProviderHolder
    {
        private DataContext ScriptGlobal;
        private IZmScriptVisitor ZmScript;
        internal ScriptObjectWrapper(JsObject parent) : base(parent)
        {
            // A fresh context: its hash store is empty, and the providers and hashes stay null
            // until something sets them.
            SetDataContext(new DataContext());
        }
        internal ScriptObjectWrapper(DataContext scriptGlobal ,JsObject parent) : base(parent)
        {
            SetDataContext(scriptGlobal);
        }
        internal virtual DataContext GetDataContext()
        {
            return ScriptGlobal;
        }
        internal virtual void SetDataContext(DataContext scriptGlobal)
        {
            this.ScriptGlobal = scriptGlobal;
        }

        internal IZmScriptVisitor GetVisitor()
        {
            return this.ZmScript;
        }

        internal void SetVisitor(IZmScriptVisitor value)
        {
            this.ZmScript = value;
        }
        internal ClassObject GetClassObject()
        {
            JsInstance gplZmScriptClass = null;
            // The boolean result is ignored; on a miss the out value stays null and the check
            // below throws.
            TryGetValue("ZmScriptClass", out gplZmScriptClass);
            var classGplZmScriptClass = gplZmScriptClass as ClassObject;
            if (classGplZmScriptClass == null)
            {
                throw new Exception(ResourceKeys.bryr());
            }
            return classGplZmScriptClass;
        }
        public IDbProvider ProvideDb()
        {
            // Callers that ask this holder for a database get its DataContext, whose GetCurDb
            // returns the primary provider.
            return this.GetDataContext();
        }
    }
}
