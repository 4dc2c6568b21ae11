/*
 * Script-object wrapper holding a WebSocketBase and the script visitor. As an IDbProviderHolder it
 * lets database code obtain the wrapped socket object as the provider. It also looks up a class
 * object stored on itself as a named property.
 */
using System;
using DallaRen.Expressions;

namespace App.Wrappers
{
    class WebSocketObject : DallaRen.Native.JsObject, DataAccess2.IDbProviderHolder
    {
        private com.jalvanix.ixritec.appcom.common.framework.WebSocketBase webSocket;
        /// <summary>
        /// Stays null until SetVisitor is called; neither constructor sets it.
        /// </summary>
        private DallaRen.Expressions.IZmScriptVisitor visitor;

        internal WebSocketObject(DallaRen.Native.JsObject proto) : base(proto)
        {
            this.SetWebSocket(new com.jalvanix.ixritec.appcom.common.framework.WebSocketBase());
        }

        internal WebSocketObject(com.jalvanix.ixritec.appcom.common.framework.WebSocketBase value, DallaRen.Native.JsObject proto) : base(proto)
        {
            this.SetWebSocket(value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual com.jalvanix.ixritec.appcom.common.framework.WebSocketBase GetWebSocket()
        {
            return webSocket;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetWebSocket(com.jalvanix.ixritec.appcom.common.framework.WebSocketBase value)
        {
            webSocket = value;
        }

        /// <summary>
        /// Returns the wrapped WebSocketBase as the IDbProvider, so the socket that the setter last
        /// stored is the one used.
        /// </summary>
        public DataAccess2.IDbProvider ProvideDb()
        {
            return this.GetWebSocket();
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal IZmScriptVisitor GetVisitor()
        {
            return visitor;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetVisitor(IZmScriptVisitor value)
        {
            visitor = value;
        }

        /// <summary>
        /// Reads a property of this object under a fixed key. It throws an Exception when the
        /// property is absent or is not a ClassObject, so callers get a ClassObject or an error,
        /// never null.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal DallaRen.Native.ClassObject GetClassObject()
        {
            DallaRen.Native.JsInstance instanceValue = null;
            this.TryGetValue(Core2.ResourceKeys.bryq(), out instanceValue);
            var instance = instanceValue as DallaRen.Native.ClassObject;
            if (instance == null)
                throw new Exception(Core2.ResourceKeys.bryr());
            return instance;
        }
    }
}
