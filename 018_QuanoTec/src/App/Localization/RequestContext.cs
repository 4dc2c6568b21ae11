/*
 * Gives script code a database handle and per-request lookup data. GetCurDb returns the main
 * business database from the global application environment. GetWebContext fetches a cache object
 * from the current-request item store, and each later getter steps one level further down from it.
 */
using System;
using DallaRen.Expressions;
using DallaRen.Native;
using DallaRen;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.db;


namespace App.Localization
{
    internal class RequestContext : DataAccess2.IDbProvider
    {
        public String Encode(string c)
        {
            return FlowHelper.TruncateFileName(c);
        }

        internal BaseProvider CurrentDb()
        {
            return GetCurDb();
        }

        /// <summary>
        /// 获取主业务的Db操作对象
        /// </summary>
        public BaseProvider GetCurDb()
        {
            return QuanoTec.Sys.Global.AppEnvironment.GetCurBusinessDb();
        }

        private DataAccess2.SystemDataCache systemDataCache = null;
        internal DataAccess2.SystemDataCache GetWebContext() {
            // The first non-null result is kept for the lifetime of this instance; a null result
            // is looked up again on the next call.
            if (systemDataCache == null)
            {
                systemDataCache = HttpContextStatic.GetCurrentItem(Core2.ResourceKeys.akjo()) as DataAccess2.SystemDataCache;
            }
            return systemDataCache;
        }
        internal Core.PickListCache GetWebSession()
        {
            // If no cache object was stored for the request, GetWebContext returns null and this
            // call throws NullReferenceException.
            return GetWebContext().GetContextInfo();
        }
        internal Storage.EntityResolver GetDataProvider() {
            return GetWebSession().Definition;
        }
        public Storage.CodeTableLookup GetDataStore()
        {
            return GetWebSession().Settings;
        }
        public string GetValue(string c, object e)
        {
            return GetDataStore().LookupValue(c, e);
        }
    }
}
