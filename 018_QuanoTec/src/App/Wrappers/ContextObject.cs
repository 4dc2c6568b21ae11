/*
 * Wraps a RequestContext as a script object, so script code can reach the database provider
 * through IDbProviderHolder; ProvideDb returns the wrapped context. The one-argument constructor
 * builds a fresh RequestContext, and the other stores the one it is given. A visitor can be
 * attached after construction, and GetClassObject reads a named property expected to hold the
 * class object.
 */
using System;
using DallaRen;
using DallaRen.Native;
using DallaRen.Expressions;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;

namespace App.Wrappers
{
    internal class ContextObject : JsObject, DataAccess2.IDbProviderHolder
    {
        private App.Localization.RequestContext GlobalVariable;
        private IZmScriptVisitor Visitor;

        internal ContextObject(JsObject prototype) : base(prototype) {
            SetContext(new App.Localization.RequestContext());
        }

        internal ContextObject(App.Localization.RequestContext GlobalVariable, JsObject prototype) : base(prototype) {
            SetContext(GlobalVariable);
        }

        internal virtual App.Localization.RequestContext GetContext() {
            return GlobalVariable;
        }
        /// <summary>
        /// Both constructors call this virtual setter, so a subclass override also controls what
        /// gets stored at construction.
        /// </summary>
        internal virtual void SetContext(App.Localization.RequestContext value) {
            GlobalVariable = value;
        }

        internal IZmScriptVisitor GetVisitor()
        {
            return Visitor;
        }
        internal void SetVisitor(IZmScriptVisitor value)
        {
            Visitor = value;
        }
        internal ClassObject GetClassObject()
        {
            JsInstance PrototypeObject = null;
            this.TryGetValue(Core2.ResourceKeys.bryq(), out PrototypeObject);
            var ClassObject = PrototypeObject as ClassObject;
            // The as cast gives null both when the property is missing and when it holds something
            // other than a ClassObject, so either case throws.
            if (ClassObject == null)
            {
                throw new Exception(Core2.ResourceKeys.bryr());
            }
            return ClassObject;
        }
        public DataAccess2.IDbProvider ProvideDb()
        {
            return this.GetContext();
        }
    }
}
