/*
 * Base request handler for query routes that adds a data provider field and two overridable hooks:
 * a table name, which returns ResourceKeys.ahpr() by default, and an empty query-adjusting step.
 */
using System.Web;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.db;

using Core2;
using QuanoTec.Sys.Global;

using com.jalvanix.ixritec.appcom.common.util;

namespace ActionRoutes
{
    /// <summary>
    /// 常用的一些功能函数
    /// </summary>
    internal class QueryRequestHandler : Storage.RequestHandler
    {
        internal BaseProvider DataProvider;

        internal virtual string TableName()
        {
            return ResourceKeys.ahpr();
        }

        internal virtual void ApplyQuery(ZmQueryTable query)
        {
        }
    }
}
