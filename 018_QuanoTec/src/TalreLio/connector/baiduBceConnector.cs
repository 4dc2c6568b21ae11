/*
 * Sends chat-completion and sentiment requests to a remote model service over HTTP and turns the
 * JSON replies into ZmReturnMsg results. Every request follows the same path: build a JSON POST
 * config from the base URL and a body, call authToken to attach a cached or newly fetched access
 * token as a query parameter, then run the request synchronously or as an async stream. The token
 * is shared through the connector's self-keyed cache, so calls made before it expires reuse it.
 * processRetMsg is applied only on the getChatResult / getCompletionsResult path; Chat,
 * completions and sentimentClassify return the raw HTTP result.
 */
using System;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using System.Net.WebSockets;
using QuanoTec.Toolkit.TalreLio.common.framework;
using QuanoTec.Sys.Formula;

namespace TalreLio.connector
{
    public class baiduBceConnector : ConnectorBase, IAiBigModelConnector
    {
        /// <summary>
        /// Credentials that authToken sends as client_id and client_secret in the token request;
        /// they are read only when no cached token exists.
        /// </summary>
        private string _ClientId;
        private string _ClientSecret;
        /// <summary>
        /// Model name substituted into the chat URL; when null or empty, completionsCore uses
        /// baiduBceConnectorConst.defaultModel.
        /// </summary>
        private string _ModelName;

        public string ClientId
        {
            get { return _ClientId; }
            set { _ClientId = value; }
        }

        public string ClientSecret
        {
            get { return _ClientSecret; }
            set { _ClientSecret = value; }
        }

        public string ModelName
        {
            get { return _ModelName; }
            set { _ModelName = value; }
        }

        /// <summary>
        /// Messages whose status is not OK come back untouched. On an OK reply, an empty "code"
        /// field means success, and MsgContent becomes the "result" text. A non-empty code turns
        /// the message into an error, e.g. code "17" with message "m" gives errorInfoPrefix +
        /// ":17:m".
        /// </summary>
        public ZmReturnMsg processRetMsg(ZmReturnMsg retMsg, ZmHash context)
        {
            if (retMsg.IsStatusOk())
            {
                ZmHash responseHash = HttpUtil.GetResponseJsonHash(retMsg);
                String resultCode = responseHash.GetStringValue("code");
                if (StringUtil.IsNullOrEmpty(resultCode))
                {
                    // The call was successful
                    retMsg.MsgContent = responseHash.GetStringValue("result");

                    // The full parsed reply and its "usage" section are kept on the message so
                    // callers can read more than the plain result text.
                    retMsg.Add("result_json", responseHash);

                    ZmHash resultInfoJsonH = responseHash.GetHashValue("usage");
                    retMsg.Add("usage", resultInfoJsonH);
                }
                else
                {
                    // Call failed
                    String requestId = responseHash.GetStringValue("message");
                    String msg = "";
                    msg = msg + baiduBceConnectorConst.errorInfoPrefix + ":" + resultCode + ":" + requestId;
                    retMsg.MsgContent = msg;
                    retMsg.MsgStatus = ZmReturnMsg.ErrorStatus;
                }
            }
            return retMsg;
        }

        /// <summary>
        /// Reduces a chat call to one string: the answer text on success, or the error content
        /// prefixed with errorInfoPrefix and ": ".
        /// </summary>
        public string getChatStringResult(ZmHashList messages, string system)
        {
            ZmReturnMsg retMsg = getChatResult(messages, system);
            if (retMsg.IsStatusOk()) {
                return retMsg.MsgContent;
            }
            return baiduBceConnectorConst.errorInfoPrefix + ": " + retMsg.MsgContent;
        }
        /// <summary>
        /// Uses the inherited BaseUrl when set; otherwise it falls back to the constant base URL,
        /// so every request URL is this value plus a relative path.
        /// </summary>
        public String getCurBaseUrl()
        {
            string curBaseUrl = this.BaseUrl;
            if (StringUtil.IsNullOrEmpty(curBaseUrl))
            {
                curBaseUrl = baiduBceConnectorConst.baseURL;
            }
            return curBaseUrl;
        }

        /// <summary>
        /// Overwrites this instance's ClientId, ClientSecret and ModelName with the placeholder
        /// values shown, then sends one user message through the parsed chat path.
        /// </summary>
        public String Test()
        {
            String model = baiduBceConnectorConst.defaultModel;
            this.ClientId = "YOUR_API_KEY";
            this.ClientSecret = "YOUR_SECRET_KEY";
            this.ModelName = model;

            // 调用方式一：直接传入参数
            ZmHashList messages = new ZmHashList();
            ZmHash message = new ZmHash();
            message.Add("role",   "user"   );
            message.Add("content",   "你好"   );
            messages.Add(message);

            return this.getChatStringResult(messages, null);
        }

        /// <summary>
        /// Returns the raw HTTP result without processRetMsg, so MsgContent is not replaced by the
        /// answer text.
        /// </summary>
        public ZmReturnMsg Chat(ZmHashList messages, String system)
        {
            ZmHash context = new ZmHash();
            return this.completions(messages, system, context);
        }
        public ZmReturnMsg getChatResult(ZmHashList messages, String system)
        {
            ZmHash context = new ZmHash();
            return this.getCompletionsResult(messages, system, context);
        }
        
        /// <summary>
        /// 文心一言千帆 调用 https://qianfan.cloud.baidu.com/qianfandev/doc/v2/WiWB0ZHiZ-3/
        /// 
        /// 进入 后，右上角 控制台 -> 令牌管理 (https://console.bce.baidu.com/iam/#/iam/accesslist)
        /// 先创建个 app 应用 -> 会获得 @ClientId(即 API Key) 和 @ClientSecret(即 Secret Key)
        ///
        /// json返回 为对象。@技术文档：https://cloud.baidu.com/doc/WENXINWORKSHOP/s/zm9f07kj1
        /// </summary>
        public ZmReturnMsg getCompletionsResult(ZmHashList messages, String system
            , ZmHash context)
        {
            ZmReturnMsg retMsg =  this.completions(messages,system, context);
            return this.processRetMsg(retMsg, context);
        }

        public ZmReturnMsg completions(ZmHashList messages, String system, ZmHash context)
        {
            // The callback passed here is only used on the async branch of completionsCore; with
            // isAsyncStream false it is never run.
            return this.completionsCore(messages, system, context, false, null, (retMsg, inData) => retMsg);
        }

        public ZmReturnMsg completionsAsync(ZmHashList messages, String system, ZmHash context
            , ZmReturnMsg asyncContext, CommonInterfaceFunction asyncCallBack)
        {
            return this.completionsCore(messages, system, context, true, asyncContext, asyncCallBack);
        }

        public ZmReturnMsg completionsCore(ZmHashList messages, String system, ZmHash context
            ,bool isAsyncStream
            , ZmReturnMsg asyncContext, CommonInterfaceFunction asyncCallBack)
        {

            // Resolves the model, fills its name into the "model" slot of the URL template, and
            // prepends the base URL.
            String model = this.ModelName;
            if (StringUtil.IsNullOrEmpty(model))
            {
                model = baiduBceConnectorConst.defaultModel;
            }

            String url = baiduBceConnectorConst.chatCompletionsUrl;
            ZmHash replaceHash = new ZmHash();
            replaceHash.Add("model", model);
            url = StringUtil.HashFormat(url, replaceHash);
            url = this.getCurBaseUrl() + url;

            ZmHash requestConfig = new ZmHash();
            ZmHash queryHash = new ZmHash();
            queryHash.Add("messages", messages);

            // Tool definitions are forwarded only when the caller puts a "tools" list into
            // context; otherwise the body carries only the messages.
            if (context.ContainsKey("tools"))
            {
                ZmHashList tools = context.GetHashListValue("tools");
                queryHash.Add("tools", tools);
            }
            
            // The "stream" flag is added to the body only for the async path, so synchronous calls
            // get one complete reply.
            if (isAsyncStream)
            {
                queryHash.Add("stream", true);
            }
            requestConfig = HttpUtil.BuildJsonPostConfig(url, requestConfig, queryHash );

            if (!StringUtil.IsNullOrEmpty(system))
            {
                queryHash.Add("system", system);
            }

            String requestConfigS = JsonHelper.HashToJson(requestConfig);
            // Logged before authToken runs, so the logged config does not yet contain the
            // access_token query parameter.
            this.log("鉴权前的requestConfig: " + requestConfigS);

            // Authentication failures are returned as-is and no chat request is sent.
            ZmReturnMsg authMsgG = this.authToken(requestConfig);
            if (authMsgG.IsStatusError())
            {
                return authMsgG;
            }

            ZmReturnMsg requestConfigMsg = null;
            if (isAsyncStream)
            {
                // For streaming, "stream_async" is set in the config's prior section and merged
                // back before RequestByConfigAsync, which receives asyncContext and asyncCallBack
                // for the streamed parts.
                ZmHash prior = requestConfig.GetHashValue(EnumConfigItemKey.prior.ToString());
                prior.SetValue("stream_async", true);
                HttpUtil.SetConfigToConfig(requestConfig, prior);
                requestConfigMsg = HttpUtil.RequestByConfigAsync(requestConfig, asyncContext, asyncCallBack);
            } else
            {
                requestConfigMsg = HttpUtil.RequestByConfig(requestConfig);
            }

            String resJson = JsonHelper.HashToJson(requestConfigMsg);
            this.log("requestConfigMsg: " + resJson);
       
            return requestConfigMsg;
        }

        /// <summary>
        /// Same build-authenticate-send sequence as the chat call, with only the text in the body,
        /// no model substitution, and the raw response returned.
        /// </summary>
        public ZmReturnMsg sentimentClassify(string text)
        {
            String url = baiduBceConnectorConst.sentimentClassUrl;
            url = this.getCurBaseUrl() + url;

            ZmHash requestConfig = new ZmHash();
            ZmHash queryHash = new ZmHash();
            queryHash.Add("text", text);
            requestConfig = HttpUtil.BuildJsonPostConfig(url, requestConfig, queryHash);
            ZmReturnMsg authMsg = this.authToken(requestConfig);
            if (authMsg.IsStatusError())
            {
                return authMsg;
            }

            ZmReturnMsg requestConfigMsg = HttpUtil.RequestByConfig(requestConfig);
          
            return requestConfigMsg;
        }

        // outside in, with cache
        public ZmReturnMsg authToken(ZmHash requestConfigMain)
        {
            // 获取 token
            // 1. 缓存
            ZmHash tokenG = this.GetCacheHashSelfKey(baiduBceConnectorConst.tokenG);
            // The cache is empty either on first use or after the entry has expired, so a new
            // token is requested.
            if (ZmHash.IsNullOrEmpty(tokenG))
            {
                // 2. 缓存不存在, 重新发起网络请求申请
                //https://cloud.baidu.com/doc/WENXINWORKSHOP/s/Ilkkrb0i5$corsError

                String tokenUrl = baiduBceConnectorConst.tokenPreUrl;
                ZmHash requestParams = new ZmHash();
                requestParams.Add("client_id", this.ClientId);
                requestParams.Add("client_secret", this.ClientSecret);
                requestParams.Add("grant_type", "client_credentials");

                ZmHash _requestConfiga = new ZmHash();
                // A failed token request is returned directly, and nothing is cached.
                ZmReturnMsg _responseConfig = HttpUtil.RequestByConfig(HttpUtil.BuildJsonPostConfig(tokenUrl, requestParams, _requestConfiga));
                if (_responseConfig.IsStatusError())
                {
                    return _responseConfig;
                }
                ZmHash _responseJson = HttpUtil.GetResponseJsonHash(_responseConfig);

                String access_token = _responseJson.GetStringValue ("access_token");
                int expirationInSecond = _responseJson.GetIntValue ("expires_in");
                tokenG = new ZmHash();
                tokenG.Add("token", access_token);
                tokenG.Add("expirationSecond", expirationInSecond);


                // The cache lifetime equals the expires_in seconds from the reply, e.g. 3600 keeps
                // the token for an hour, after which the next call fetches a new one.
                this.SetCacheSelfKey(baiduBceConnectorConst.tokenG, tokenG, expirationInSecond);
            }

            // 获取 a 授权 鉴权 并 存到 a request 中
            String token = tokenG.GetStringValue("token");
            // The token travels as the access_token query parameter of the main request rather
            // than as a header.
            HttpUtil.ConfigSetQueryKeyValues(requestConfigMain, "access_token",   token );

            return ZmReturnMsg.OkMsg("authToken");
        }

    }
}
