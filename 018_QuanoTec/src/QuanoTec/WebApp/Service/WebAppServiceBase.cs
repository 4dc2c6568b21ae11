/*
 * Base class for the JSON service controllers. OnPreInit calls OnPagePreInit, which loads the user
 * session when NeedLoadSeesion is true, and calls base.OnPreInit only when OnPagePreInit returns
 * true, as it does here. The post helpers read the raw request body, reject bodies without a
 * closing brace or bracket, and map the JSON into a model, a hash, a hash list or a model list.
 * WriteLog sends log entries to the shared Logger queue with the session user's ids, and only when
 * a session is present.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Core;
using Core2;
using Storage;
using Newtonsoft.Json;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.WebApp.PortalBase;
using QuanoTec.Util.Com;
namespace QuanoTec.WebApp.Service
{
    using Framework = com.jalvanix.ixritec.appcom.common.framework;

    public class WebAppServiceBase : TopPage
    {
        /// <summary>
        /// CurrentSession is filled by LoadSession, or by callers that pass this field as an out
        /// argument. It stays null when no session is found.
        /// </summary>
        public QuanoTec.Sys.Model.UserSession CurrentSession = null;
        /// <summary>
        /// 默认行为是在所有请求发生之前提取session。
        /// </summary>
        protected virtual bool OnPagePreInit(Object context)
        {
            if (NeedLoadSeesion)
            {
                this.LoadSession();
            }
            return true;
        }

        public virtual bool NeedLoadSeesion
        {
            get { return true; }
        }

        protected virtual bool LoadSession()
        {

            // The helper's return value is ignored; success is judged only by whether
            // CurrentSession came back non-null.
            AuthenticationHelper.TryGetUserSession(Context, out CurrentSession, false);
            if (CurrentSession != null)
            {
                // The session's culture id is copied into ViewData so later rendering can read it
                // under the CultureId key.
                ViewData[ResourceKeys.CultureId()] = CurrentSession.GetCultureId();
                return true;
            }
            // With no session, RedirctNoSession is flagged and false is returned. Pre-init ignores
            // this result and still continues.
            RedirctNoSession = true;
            return false;
        }     
      
        public override void OnPreInit(Object context)
        {          
            // An override of OnPagePreInit that returns false would keep base.OnPreInit from
            // running.
            if (OnPagePreInit(context))
            {
                base.OnPreInit(context);
            }
        }

        public string GetPostString(Framework.ZmActiveRequest Request)
        {
            return Request.GetPostString();
        }
        public string GetPostRawString()
        {
            return Request.GetPostString();
        }
        public bool ModelFromPostData(QuanoTec.Sys.Model.BasicModelBase modelBase, ref StringBuilder sbrMsg)
        {
            var postRawStr = GetPostString(this.Request);
            // A body with no '}' is not treated as a JSON object. The method returns false without
            // adding a message, so callers' sbrMsg stays empty.
            if (string.IsNullOrEmpty(postRawStr) || !postRawStr.Contains('}'))
            {
                return false;
            }

            return JsonModelMapper.FillModelFromJson(modelBase, postRawStr);

        }

        public Framework.ZmHash HashFromPostData()
        {
            var postRawStr = GetPostString(this.Request);
            if (string.IsNullOrEmpty(postRawStr) || !postRawStr.Contains('}'))
            {
                // An empty hash is returned instead of null, so callers can read from it without a
                // null check.
                return new Framework.ZmHash();
            }
            return JsonHelper.JsonToHash(postRawStr);
        }

        public Framework.ZmHashList HashListFromPostData()
        {
            var postRawStr = GetPostString(this.Request);
            if (string.IsNullOrEmpty(postRawStr) || !postRawStr.Contains('}'))
            {
                return new Framework.ZmHashList();
            }

            return JsonHelper.ParseHashList(postRawStr);


        }
        public bool ModelListFromPostData<T>(List<T> list, ref StringBuilder sbrMsg)
            where T : QuanoTec.Sys.Model.BasicModelBase, new()
        {
            var postRawStr = GetPostString(Request);

            // A list body is only checked for a ']' character before the JSON is parsed into
            // models.
            if (string.IsNullOrEmpty(postRawStr) || !postRawStr.Contains(']'))
            {
                return false;
            }

            return JsonModelMapper.FillModelListFromJson<T>(list, postRawStr);

        }

        public Framework.ZmHashList ModelListToHashList<T>(List<T> list)
            where T : QuanoTec.Sys.Model.BasicModelBase
        {
            var hashList = new Framework.ZmHashList();
            // A null or empty list yields an empty hash list rather than null.
            if (list == null || list.Count == 0)
            {
                return hashList;
            }

            foreach (T item1 in list)
            {
                BasicModelBase item = item1;
                var hash = new Framework.ZmHash();
                item.WriteData(hash);
                hashList.Add(hash);
            }
            return hashList;
        }



        protected Framework.ZmActiveContext Context
        {
            get
            {
                return this.HttpContext;
            }

        }
        public override void WriteLog(LogType logType, String msg, int projectId)
        {
            // Without a session the log message is dropped. With one, it is queued with the
            // session's remote IP, the user's ids and a fixed internal event code.
            if (CurrentSession != null)
            {
                var currentUser = CurrentSession.CurrentUser;
                QuanoTec.Util.Com.Logger.Instance.Enqueue(msg, logType, CurrentSession.RemoteIP, LogEventCode.EventCodeInternal14, currentUser.UserID, currentUser.SerialNo,
                    projectId, true);

            }

        }




    }
}
