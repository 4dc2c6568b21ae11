/*
 * Wraps a ConnectorBase as a script object and exposes it as an IDbProvider, so code holding this
 * object reaches the connector's database through ProvideDb. The prototype-only constructor
 * creates a new ConnectorBase, while the other stores the one supplied. A script visitor can be
 * attached after construction. GetClassObject reads a class object from this object's own
 * properties.
 */
using DallaRen.Expressions;
using DallaRen.Native;
using System;

namespace Bindings
{
    internal class ConnectorObject : JsObject, DataAccess2.IDbProviderHolder
    {
        internal ConnectorObject(JsObject prototype)
            : base(prototype)
        {
            this.SetConnector(new QuanoTec.Sys.Formula.ConnectorBase());
        }

        internal ConnectorObject(QuanoTec.Sys.Formula.ConnectorBase val, JsObject prototype)
            : base(prototype)
        {
            this.SetConnector(val);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual QuanoTec.Sys.Formula.ConnectorBase GetConnector()
        {
            return this.connector;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetConnector(QuanoTec.Sys.Formula.ConnectorBase val)
        {
            this.connector = val;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal DallaRen.Expressions.IZmScriptVisitor GetVisitor()
        {
            return this.visitor;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal void SetVisitor(DallaRen.Expressions.IZmScriptVisitor val)
        {
            this.visitor = val;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal DallaRen.Native.ClassObject GetClassObject()
        {
            DallaRen.Native.JsInstance val;
            // The boolean result of TryGetValue is not checked. Whenever val is not a ClassObject,
            // including null, the as-cast yields null and the method throws, so callers never
            // receive null.
            TryGetValue(Core2.ResourceKeys.bryq(), out val);
            DallaRen.Native.ClassObject val2 = (val as DallaRen.Native.ClassObject);
            if (val2 == null)
            {
                throw new Exception(Core2.ResourceKeys.bryr());
            }
            return val2;
        }

        public DataAccess2.IDbProvider ProvideDb()
        {
            // ConnectorBase implements IDbProvider, so the wrapped connector itself is returned as
            // the provider.
            return this.GetConnector();
        }

        private QuanoTec.Sys.Formula.ConnectorBase connector;

        private DallaRen.Expressions.IZmScriptVisitor visitor;
    }
}
