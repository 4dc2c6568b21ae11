/*
 * Serves as a base for WebSocket handlers. Subclasses override the empty open, text and close
 * hooks and reply through sendTextMessage, which takes the WebSocket out of the connection session
 * hash and sends the message as UTF-8 text. Connection sessions are kept in one static list shared
 * by every instance, so adding, removing and searching affect all connections. The class also
 * reaches the business database through the application environment. It reads lookup data through
 * a request-scoped cache, which is fetched on first use and then kept by the instance.
 */
namespace com.jalvanix.ixritec.appcom.common.framework
{
    using System;
    using System.Collections.Generic;
    using System.Net.WebSockets;
    using System.Text;
    using System.Threading;
    using Core2;

    public class WebSocketBase : DataAccess2.IDbProvider
    {
        /// <summary>
        /// Filled by the first successful GetRequestScope call and kept for this instance's
        /// lifetime. Later calls reuse it even if the current request item changes.
        /// </summary>
        private DataAccess2.SystemDataCache __httpContext = null;
        private string __Name;
        private string __Description;
        public string getImageDisplay(string fileFullName)
        {
            return App.Localization.FlowHelper.TruncateFileName(fileFullName);
        }

        /// <summary>
        /// Internal alias of GetCurDb. Both return the current business database from the
        /// application environment.
        /// </summary>
        internal com.jalvanix.ixritec.appcom.common.db.BaseProvider GetCurrentDbProvider()
        {
            return this.GetCurDb();
        }
        public com.jalvanix.ixritec.appcom.common.db.BaseProvider GetCurDb()
        {
            return QuanoTec.Sys.Global.AppEnvironment.GetCurBusinessDb();
        }

        /// <summary>
        /// Looks up the request item under the route-operator key. A null or wrongly typed result
        /// is not cached, so the lookup repeats on the next call until it yields a SystemDataCache.
        /// </summary>
        internal DataAccess2.SystemDataCache GetRequestScope()
        {
            if (this.__httpContext == null)
            {
                this.__httpContext = HttpContextStatic.GetCurrentItem(ResourceKeys.UrlRouteOperatorKey()) as DataAccess2.SystemDataCache;
            }

            return this.__httpContext;
        }
        /// <summary>
        /// GetPrimaryStore and GetSecondaryStore both go through this, so each needs a request
        /// scope to be present.
        /// </summary>
        internal Core.PickListCache GetBusinessScope()
        {
            return this.GetRequestScope().GetContextInfo();
        }
        internal Storage.EntityResolver GetPrimaryStore()
        {
            return this.GetBusinessScope().Definition;
        }
        internal Storage.CodeTableLookup GetSecondaryStore()
        {
            return this.GetBusinessScope().Settings;
        }
        /// <summary>
        /// Resolves a value for key from the named pick list, using the secondary store of the
        /// current request scope.
        /// </summary>
        public string selectKeyValuesData(string plName, object key)
        {
            return this.GetSecondaryStore().LookupValue(plName, key);
        }
        /// <summary>
        /// Writes to the console without a trailing newline. Subclasses may override it to log
        /// elsewhere.
        /// </summary>
        public virtual void log(string str)
        {
            System.Console.Write(str);
        }
        /// <summary>
        /// Static, so every handler instance and thread reads and changes the same session list.
        /// </summary>
        private static ZmHashList __connectSessions = new ZmHashList();
        public string Name
        {
            get
            {
                return __Name;
            }

            set
            {
                __Name = value;
            }
        }
        public string Description
        {
            get
            {
                return __Description;
            }

            set
            {
                __Description = value;
            }
        }
        public void configWebSocketName(string name)
        {
            this.Name = name;
        }
        public void configWebSocketDescription(string description)
        {
            this.Description = description;
        }
        /// <summary>
        /// These hooks are left empty, so subclasses override only the events they handle.
        /// </summary>
        public virtual void onTextMessage(ZmHash connectSession
            , string message)
        {
        }
        public virtual void onSocketOpen(ZmHash connectSession)
        {
        }
        public virtual void onSocketClose(ZmHash connectSession)
        {
        }
        public virtual void sendTextMessage(ZmHash connectSession
            ,  string message)
        {
            WebSocket socket = (WebSocket)connectSession[ResourceKeys.WebSocketKey()];
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(message);
            // Sends on one socket run one at a time. The method waits for the send to complete, and
            // any send error reaches the caller.
            lock (socket)
            {
                socket.SendAsync(new ArraySegment<byte>(bytes, 0, bytes.Length), WebSocketMessageType.Text, true, CancellationToken.None).GetAwaiter().GetResult();
            }
        }
        /// <summary>
        /// Static: the session is added to the list seen by all handler instances.
        /// </summary>
        public static void AddConnectSession(ZmHash client)
        {
            __connectSessions.Add(client);
        }
        public static void RemoveConnectSession(ZmHash client)
        {
            __connectSessions.Remove(client);
        }
        /// <summary>
        /// Delegates to the shared list's FindByStringValue with the given key and value.
        /// </summary>
        public static ZmHashList FindConnectSessionByStringValue(string key, string val)
        {
            return __connectSessions.FindByStringValue(key, val);
        }
    }
}
