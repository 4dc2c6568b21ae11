/*
 * Obtains a value from a remote HTTP JSON service and logs each exchange. SendForValue calls
 * SendRequest, which wraps the property list as the request body, builds a JSON POST config and
 * passes it to RequestWithToken. RequestWithToken reuses a cached token or fetches a new one with
 * the client id and secret, then sends the request with that token attached. The id and secret
 * must be set through the setters before the first call that has no cached token, because they are
 * the only credentials sent to get one.
 */
using Core2;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Formula;

namespace DataAccess
{
    class ApiConnector : ConnectorBase
    {
        /// <summary>
        /// Sent as the user name when a new token is requested; null until SetClientId is called.
        /// </summary>
        private string clientId;
        /// <summary>
        /// Sent as the password alongside clientId when a new token is requested.
        /// </summary>
        private string clientSecret;

        /// <summary>
        /// Builds the POST config from the main URL and a body of propertyList, then logs both the
        /// outgoing config and the returned message as JSON.
        /// </summary>
        public ZmReturnMsg SendRequest(ZmHashList propertyList,string timeOut,string proxyURL)
        {
            string mainURL = ResourceKeys.MainURL;
            mainURL = ResourceKeys.Address + mainURL;
            ZmHash hash = new ZmHash();
            ZmHash queryFields = new ZmHash();
            queryFields.Add(ResourceKeys.BODY, propertyList);
            ZmHash resp = HttpUtil.BuildJsonPostConfig(mainURL, hash, queryFields);
            // The timeout and proxy go into queryFields only when they are non-empty; this happens
            // after BuildJsonPostConfig has already been called with queryFields.
            if (!StringUtil.IsNullOrEmpty(timeOut))
            {
                queryFields.Add(ResourceKeys.TIMEOUT, timeOut);
            }
            if (!StringUtil.IsNullOrEmpty(proxyURL))
            {
                queryFields.Add(ResourceKeys.PROXYURL, proxyURL);
            }
            string jsonResp = JsonHelper.HashToJson(resp);
            licenseLog(ResourceKeys.RequestHashLogStart + jsonResp);
            ZmReturnMsg retMsg = RequestWithToken(resp);
            string jsonRespStr = JsonHelper.HashToJson(retMsg);
            licenseLog(ResourceKeys.RequestHashLognStart + jsonRespStr);
            return retMsg;
        }

        private void licenseLog(string log) 
        {
            LogHelper.Write(log);
        }

       
        /// <summary>
        /// The token is cached under LICENSE_CACHES, so calls made while that entry is present send
        /// no token request. When the entry is missing or empty, a token request is posted with the
        /// credentials and the response's token and exp are cached. The exp value is also the cache
        /// lifetime.
        /// </summary>
        public ZmReturnMsg RequestWithToken(ZmHash propertyList)
        {
            ZmHash lc = GetCacheHashSelfKey(ResourceKeys.LICENSE_CACHES);
            if (ZmHash.IsNullOrEmpty(lc))
            {
                string mainURL = ResourceKeys.customHttpURL;
                ZmHash hash = new ZmHash();
                hash.Add(ResourceKeys.USERNAME, GetClientId());
                hash.Add(ResourceKeys.PASSWORD, GetClientSecret());
                hash.Add(ResourceKeys.GTYPE, ResourceKeys.RUN);
                ZmHash httpConfig = new ZmHash();
                ZmHash resp = HttpUtil.GetResponseJsonHash(HttpUtil.RequestByConfig(HttpUtil.BuildJsonPostConfig(mainURL, hash, httpConfig)));
                string token = resp.GetStringValue(ResourceKeys.USERTOKEN);
                int exp = resp.GetIntValue(ResourceKeys.EXP);
                lc = new ZmHash();
                lc.Add(ResourceKeys.TOKEN_PARAM, token);
                lc.Add(ResourceKeys.EXP_PARAM, exp);
                SetCacheSelfKey(ResourceKeys.LICENSE_CACHES, lc, exp);
            }
            string mToken = lc.GetStringValue(ResourceKeys.TOKEN_PARAM);
            // The token is set as a query value on the caller's config before it is sent.
            HttpUtil.ConfigSetQueryKeyValues(propertyList, ResourceKeys.USERTOKEN, mToken);
            return HttpUtil.RequestByConfig(propertyList);
        }

        public string GetClientId() { return clientId; }
        public void SetClientId(string value) { clientId = value; }
        public string GetClientSecret() { return clientSecret; }
        public void SetClientSecret(string value) { clientSecret = value; }

        /// <summary>
        /// Returns the LICENSE field only when the status is OK and the response has no error
        /// message. Otherwise, including on a non-OK status, it returns ResourceKeys.NULL.
        /// </summary>
        public string SendForValue(ZmHashList propertyList, string timeOut, string proxyURL)
        {
            ZmReturnMsg retMsg = SendRequest(propertyList,timeOut,proxyURL);
            if (retMsg.IsStatusOk())
            {
                ZmHash resp = HttpUtil.GetResponseJsonHash(retMsg);
                if (StringUtil.IsNullOrEmpty(resp.GetStringValue(ResourceKeys.JSON_ERROR_MESSAGE)))
                {
                    return resp.GetStringValue(ResourceKeys.LICENSE);
                }
            }
            return ResourceKeys.NULL;
        }
    }
}
