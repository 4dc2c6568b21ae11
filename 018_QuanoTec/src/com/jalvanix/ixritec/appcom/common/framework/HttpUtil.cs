/*
 * Sends HTTP requests through HttpWebRequest and packs each result into a ZmReturnMsg, using
 * loosely typed ZmHash arguments for the query, body settings, headers and options. The blocking
 * Request and the background RequestAsync follow the same path: append the query to the URL,
 * configure the request (cookies, client certificate, headers, then the body), read the response
 * headers and status, and finally either save the body to a file or read it as text. Text can be
 * read whole or line by line. The blocking path passes lines to a LoopAction from the options,
 * while the background path hands each line to a callback. The remaining helpers build and unpack
 * a single request hash, so callers can assemble a request step by step and send it with
 * RequestByConfig or RequestByConfigAsync.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Security.Cryptography.X509Certificates;
using com.jalvanix.ixritec.appcom.common.util;
using System.Collections.Generic;
using System.Linq;
using QuanoTec.Toolkit.TalreLio.common.framework;
using Core2;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    /**
     * 说明： 基础Http函数封装
     */
    public class HttpUtil
    {   
        public const string Authorization = "Authorization";//请求头部Authorization:授权头部
        /// <summary>
        /// Name strings for header, timeout and encoding options; the request code below looks its
        /// keys up through ResourceKeys, not through these constants.
        /// </summary>
        public const string KeepAlive = "KeepAlive";
        public const string Referer = "Referer";
        public const string UserAgent = "UserAgent";
        public const string Accept = "Accept";
        public const string Timeout = "Timeout";
        public const string ResponseString = "ResponseString";
        public const string ResponseEncoding = "ResponseEncoding";
        public const string RequestEncoding = "RequestEncoding";

        // *Content-Type
        public const string ContentTypeJson = "json";
        public const string ContentTypeXml = "xml";
        public const string ContentTypePlain = "plain";
        public const string ContentTypeFormUrlencoded = "x-www-form-urlencoded";
        public const string ContentTypeFormData = "form-data";
        // *HTTPS
        public const string sSlCertPath = "sSlCertPath";
        public const string sSlCertPassword = "sSlCertPassword";
        // *配置
        public const string configMethod = "method";
        public const string configUrl = "url";
        public const string configQuery = "query";
        public const string configMethodData = "methodData";
        public const string configHeader = "header";
        public const string configConfig = "config";
        // *Method
        public const string getMethod = "GET";
        public const string postMethod = "POST";
        // Cookie
        public const string cookieStr = "Cookie";
        public const string getResponseCookie = "GetResponseCookie";
        public const string ResponseCookieObj = "ResponseCookieObj";
        public const string cookieObj = "CookieObj";
        public const string useCertificate = "useCertificate";


        /// <summary>
        /// Url解码
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string UrlDecode(string url)
        {
            // HttpUtility.UrlDecode turns percent escapes back into characters and also turns '+'
            // into a space.
            return System.Web.HttpUtility.UrlDecode(url);
        }
        /// <summary>
        /// Url编码
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string UrlEncode(string url)
        {
            // HttpUtility.UrlEncode turns a space into '+' and other unsafe characters into
            // percent escapes; AddQueryToUrl does not call it.
            return System.Web.HttpUtility.UrlEncode(url);
        }

        /// <summary>
        /// 主要HTTP请求API
        /// </summary>
        /// <param name="method">GET/POST</param>
        /// <param name="url">请求地址</param>
        /// <param name="query">查询字符串{key1:Value1}</param>
        /// <param name="methodData">请求方式参数/POST请求为{key1:data,key2:data2}/GET请求为不同的字符串重载</param>
        /// <param name="header">请求头部参数{key1:head1,key2:head2}</param>
        /// <param name="config">请求配置{key1/key2:value1/value2}"{ContentType:json,UseCertificate:true}"</param>
        /// <returns>返回消息体</returns>
        public static ZmReturnMsg RequestAsync(string method, string url, ZmHash query, ZmHash methodData, ZmHash header, ZmHash config, ZmReturnMsg context, CommonInterfaceFunction callback)
        {
            // The work runs on a thread-pool task and this method returns a status message at
            // once, so the real outcome only reaches the caller through the callback. The callback
            // is wrapped to record that it has run. The catch filter turns an exception into an
            // error message for the callback only while called is still false, so an exception
            // raised after a result was delivered is not caught here and ends the task instead.
            Task.Run(async () =>
            {
                bool called = false;
                try
                {
                    await RequestAsyncCore(method, url, query, methodData, header, config, context, (c, m) => { called = true; return callback(c, m); });
                }
                catch (Exception e) when (!called)
                {
                    // The error is built on an OK message, with the error text stored both as the
                    // response string and as the error message, the same shape getResponseString
                    // uses for read failures.
                    ZmReturnMsg errorMsg = ZmReturnMsg.OkMsg();
                    string errMSg = ResourceKeys.RequestError() + e.Message;
                    errorMsg.SetValue(ResourceKeys.ResponseString(), errMSg);
                    errorMsg.SetErrorMsg(errMSg);
                    callback(context, errorMsg);//! 回调
                }
            });
            return ZmReturnMsg.OkMsg(ResourceKeys.Status());
        }
        /// <summary>
        /// Same steps as the blocking Request, except that results are delivered through callback
        /// instead of returned. GetResponse here is the blocking call, so the task waits on the
        /// network; only the body reading is awaited. In download mode the callback runs once,
        /// after the whole file is written; in text mode getResponseString decides how many times
        /// it runs.
        /// </summary>
        public static async Task RequestAsyncCore(string method, string url, ZmHash query, ZmHash methodData, ZmHash header, ZmHash config, ZmReturnMsg context, CommonInterfaceFunction callback)
        {
            //构建返回消息体
            ZmReturnMsg returnMsg = ZmReturnMsg.OkMsg();
            //构建请求
            HttpWebRequest httpWebRequest = WebRequest.Create(AddQueryToUrl(url, query)) as HttpWebRequest;
            //请求设定
            Request(httpWebRequest, method, methodData, header, config);
            //构建响应
            HttpWebResponse webResponse = httpWebRequest.GetResponse() as HttpWebResponse;
            //**获取响应头部
            getResponse(webResponse, returnMsg, method, url, query, methodData, header, config);
            //**准备获取响应数据
            if (method != ResourceKeys.Post() && methodData != null && methodData.GetStringValue(ResourceKeys.ContentType()) == ResourceKeys.Download())
            {//下载模式，写文件
                // Download mode applies only when the method is not POST and methodData asks for
                // Download. The body is copied to disk without decoding, so the ResponseEncoding
                // option plays no part here.
                using (Stream webStream = webResponse.GetResponseStream())
                {
                    //获取响应文本(无编码理解,直接写文件)
                    getResponseDownload(webStream, returnMsg, methodData, config);
                    callback(context, returnMsg);
                    webStream.Close();
                }
            }
            else
            {
                //非下载模式，读字符串
                //*获取字符编码
                string encoding = ResourceKeys.EncodingUtf8();
                // The response text is decoded as UTF-8 unless config gives ResponseEncoding,
                // whose name goes to Encoding.GetEncoding and throws for an unknown name. config
                // is dereferenced here, so it must be non-null even for a plain GET.
                if (config.ContainsKey(ResourceKeys.ResponseEncoding()))
                {
                    encoding = config.GetStringValue(ResourceKeys.ResponseEncoding());
                }
                //*获取响应
                using (Stream webStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(webStream, Encoding.GetEncoding(encoding)))
                    {
                        //**读取响应返回值
                        await getResponseString(reader, webStream, returnMsg, config, context, callback);
                    }
                }
            }
        }
        /// <summary>
        /// StreamReadLine in config chooses between two reading modes. In line mode each line
        /// replaces ResponseString in the same returnMsg and is sent to the callback, and a
        /// callback result that is null or not OK stops reading early. For example, with three
        /// lines and a callback that rejects the second, the callback sees line one, line two, then
        /// the finish message.
        /// </summary>
        private static async Task getResponseString(StreamReader reader, Stream stream, ZmReturnMsg returnMsg, ZmHash config, ZmReturnMsg context, CommonInterfaceFunction callback)
        {
            //**获取是否行读取
            bool isStreamReadLine = config.GetBoolValue(ResourceKeys.StreamReadLine());
            //**
            if (isStreamReadLine)
            {
                try
                {
                    string responseLine;
                    while ((responseLine = await reader.ReadLineAsync()) != null)
                    {
                        returnMsg.SetValue(ResourceKeys.ResponseString(), responseLine);
                        ZmReturnMsg callbackResult = callback(context, returnMsg);//! 回调
                        if (callbackResult == null || !callbackResult.IsStatusOk())
                        {
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // A read failure is reported through the callback as an error message and ends
                    // the loop. The finish callback below still follows, so in line mode the
                    // callback receives a final finished message whether reading ended normally,
                    // by a stop request or by an error.
                    string errMSg = ResourceKeys.RequestError() + e.Message;
                    returnMsg.SetValue(ResourceKeys.ResponseString(), errMSg);
                    returnMsg.SetErrorMsg(errMSg);
                    callback(context, returnMsg);//! 回调
                }
                returnMsg.SetFinishMsg(ResourceKeys.Finish());
                callback(context, returnMsg);//! 回调
            }
            else
            {
                // Whole mode reads the body to the end and calls back once, with no separate
                // finish message.
                string responseRead = await reader.ReadToEndAsync();
                returnMsg.Add(ResourceKeys.ResponseString(), responseRead);
                callback(context, returnMsg);//! 回调
            }
        }
        /// <summary>
        /// Blocking counterpart of RequestAsyncCore, with the same request setup and response
        /// handling, but the result is returned. Exceptions from GetResponse, such as the
        /// WebException raised for an error status, are not caught here and reach the caller.
        /// </summary>
        public static ZmReturnMsg Request(string method, string url, ZmHash query, ZmHash methodData, ZmHash header, ZmHash config)
        {
            //构建返回消息体
            ZmReturnMsg returnMsg = ZmReturnMsg.OkMsg();
            //构建请求
            HttpWebRequest httpWebRequest = WebRequest.Create(AddQueryToUrl(url, query)) as HttpWebRequest;
            //请求设定
            Request(httpWebRequest, method, methodData, header, config);
            //构建响应
            HttpWebResponse webResponse = httpWebRequest.GetResponse() as HttpWebResponse;
            //**获取响应头部
            getResponse(webResponse, returnMsg, method, url, query, methodData, header, config);
            //**准备获取响应数据
            if (method != ResourceKeys.Post() && methodData != null && methodData.GetStringValue(ResourceKeys.ContentType()) == ResourceKeys.Download())
            {//下载模式，写文件
                // In download mode ResponseString holds the saved file path instead of body text.
                using (Stream webStream = webResponse.GetResponseStream())
                {
                    //获取响应文本(无编码理解,直接写文件)
                    getResponseDownload(webStream, returnMsg, methodData, config);
                    //关闭读取
                    webStream.Close();
                }
            }
            else
            {
                //非下载模式，读字符串
                //*获取字符编码
                string encoding = ResourceKeys.EncodingUtf8();
                if (config.ContainsKey(ResourceKeys.ResponseEncoding()))
                {
                    encoding = config.GetStringValue(ResourceKeys.ResponseEncoding());
                }
                //*获取响应
                using (Stream webStream = webResponse.GetResponseStream())
                {
                    // The reader decodes with the chosen encoding; disposing it also disposes
                    // webStream.
                    using (StreamReader reader = new StreamReader(webStream, Encoding.GetEncoding(encoding)))
                    {
                        //**读取响应返回值
                        getResponseString(reader, webStream, returnMsg, config);
                    }
                }
            }
            return returnMsg;
        }
        /// <summary>
        /// Line mode requires a LoopAction of type Action&lt;string&gt; in config, which is called
        /// for every line as it arrives; the cast yields null for any other type. Lines are joined
        /// with no separator, so lines ab and cd give ResponseString abcd.
        /// </summary>
        private static void getResponseString(StreamReader reader, Stream stream, ZmReturnMsg returnMsg, ZmHash config)
        {
            //**获取是否行读取
            bool isStreamReadLine = config.GetBoolValue(ResourceKeys.StreamReadLine());
            //**
            Action<string> LoopAction = config.GetVal(ResourceKeys.LoopAction()) as Action<string>;
            //**
            if (isStreamReadLine)
            {
                string responseLine;
                StringBuilder lineBuilder = new StringBuilder();
                while ((responseLine = reader.ReadLine()) != null)
                {
                    LoopAction(responseLine);
                    lineBuilder.Append(responseLine);
                }
                returnMsg.Add(ResourceKeys.ResponseString(), lineBuilder.ToString());
            }
            else
            {
                // Whole mode closes the reader and stream itself; the using blocks in Request
                // dispose them again afterwards.
                string responseRead = reader.ReadToEnd();
                reader.Close();
                stream.Close();
                returnMsg.Add(ResourceKeys.ResponseString(), responseRead);
            }

        }

        /// <summary>
        /// Configures the request in a fixed order: cookies, client certificate, headers, then
        /// method and body. Headers must be set before GetRequestStream is called, because
        /// HttpWebRequest rejects header changes once the body stream is open, so the body is
        /// written last. Cookie keys are removed from the caller's header hash so setHeader does
        /// not add them again as ordinary headers, which means this call changes the caller's hash.
        /// </summary>
        private static void Request(HttpWebRequest httpWebRequest, string method, ZmHash methodData, ZmHash header, ZmHash config)
        {
            // CookieObj处理
            if (header.ContainsKey(ResourceKeys.CookieObj()))
            {
                // A CookieObj list takes priority and becomes a CookieContainer. Any Cookie string
                // in the same header hash is then left in place and passed on to setHeader as an
                // ordinary header.
                ZmHashList cookies = header.GetHashListValue(ResourceKeys.CookieObj());
                CookieContainer container = new CookieContainer();
                setCookie(cookies, container);
                httpWebRequest.CookieContainer = container;
                header.Remove(ResourceKeys.CookieObj());
            }
            else if (header.ContainsKey(ResourceKeys.CookieStr()))
            {//cookieStr处理
                // A raw cookie string is sent as is. An empty string adds no header, but the key
                // is still removed.
                string cookieStr = header.GetStringValue(ResourceKeys.CookieStr());
                if (!string.IsNullOrEmpty(cookieStr))
                {
                    httpWebRequest.Headers.Add(ResourceKeys.CookieStr(), cookieStr);
                }
                header.Remove(ResourceKeys.CookieStr());
            }
            //*SSL证书处理
            if (config.GetBoolValue(ResourceKeys.UseCertificate()))
            {
                // The certificate file and password come from config; X509Certificate2 throws if
                // the file cannot be read or the password does not match.
                X509Certificate2 certificate = new X509Certificate2(config.GetStringValue(ResourceKeys.SSlCertPath()), config.GetStringValue(ResourceKeys.SSlCertPassword()));
                httpWebRequest.ClientCertificates.Add(certificate);
            }
            //*刷新头部设置
            setHeader(httpWebRequest, header);
            //设置请求类型
            if (method == ResourceKeys.Post())
            {//POST
                // POST reads methodData without a null check, and its ContentType picks multipart,
                // form or another application type.
                httpWebRequest.Method = method;
                //获取请求编码
                string encodingStr = ResourceKeys.EncodingUtf8();
                if (config.ContainsKey(ResourceKeys.RequestEncoding()))
                {
                    encodingStr = config.GetStringValue(ResourceKeys.RequestEncoding());
                }
                Encoding encoding = Encoding.GetEncoding(encodingStr);//参数
                //获取内容类型
                string contentType = methodData.GetStringValue(ResourceKeys.ContentType());
                if (contentType == ResourceKeys.Multipart())
                {
                    setRequestMultipart(httpWebRequest, methodData, encoding);
                }
                else
                {
                    byte[] data = null;
                    // Form bodies use the Data string as already joined key=value pairs (see
                    // BuildFormPostConfig) and a fixed form content type.
                    if (contentType == ResourceKeys.FormUrlencoded())
                    {
                        data = encoding.GetBytes(methodData.GetStringValue(ResourceKeys.Data()));//传参数，多个参数用&连接
                        httpWebRequest.ContentType = ResourceKeys.ApplicationFormUrlencoded();
                    }
                    else
                    {

                        data = encoding.GetBytes(methodData.GetStringValue(ResourceKeys.Data()));//传参数，多个参数用&连接
                        // Any other content type is appended to the application prefix, so a
                        // ContentType of json yields that prefix followed by json. The body is
                        // still the Data string encoded with the request encoding.
                        httpWebRequest.ContentType = ResourceKeys.ContentTypeApplicationPrefix() + contentType;
                    }
                    // ContentLength is the byte count after encoding, not the character count;
                    // with UTF-8 a two-character Chinese string is six bytes.
                    httpWebRequest.ContentLength = data.Length;
                    //处理请求
                    using (Stream ReqStream = httpWebRequest.GetRequestStream())
                    {
                        ReqStream.Write(data, 0, data.Length);
                        ReqStream.Close();
                    }
                }
            }
            else
            {//GET
                // For non-POST methods, Method is set only when not downloading. A download keeps
                // HttpWebRequest's default method, which is GET.
                if (methodData == null || methodData.GetStringValue(ResourceKeys.ContentType()) != ResourceKeys.Download())
                {//Get下载无下载参数
                    httpWebRequest.Method = method;
                }
            }

        }
        /// <summary>
        /// Fills returnMsg with everything known before the body is read: each response header, the
        /// request inputs echoed back, and the status code and description. Cookies are collected
        /// only when config sets GetResponseCookie.
        /// </summary>
        private static void getResponse(HttpWebResponse webResponse, ZmReturnMsg returnMsg, string method, string url, ZmHash query, ZmHash methodData, ZmHash header, ZmHash config)
        {
            //*获取Headers
            ZmHash headerResult = new ZmHash();
            foreach (string key in webResponse.Headers.AllKeys)
            {
                headerResult.Add(key, webResponse.Headers[key]);
            }
            //构建返回对象
            returnMsg.Add(ResourceKeys.Url(), url);
            returnMsg.Add(ResourceKeys.Method(), method);
            returnMsg.Add(ResourceKeys.Query, query);
            returnMsg.Add(ResourceKeys.MethodData(), methodData);
            returnMsg.Add(ResourceKeys.Header(), header);
            returnMsg.Add(ResourceKeys.Config(), config);
            returnMsg.Add(ResourceKeys.ResponseHeader(), headerResult);
            returnMsg.Add(ResourceKeys.ResponseStatus(), webResponse.StatusCode);
            returnMsg.Add(ResourceKeys.ResponseStatusDescription(), webResponse.StatusDescription);
            //#处理cookie
            if (config.GetBoolValue(ResourceKeys.GetResponseCookie()))
            {
                // Response cookies are copied into a fresh container only to reuse getCookie's
                // conversion. Cookies parsed from the raw Set-Cookie header are appended to the
                // same list with no deduplication.
                CookieContainer container = new CookieContainer();
                container.Add(webResponse.Cookies);
                ZmHashList cookieList = new ZmHashList();
                getCookie(container, cookieList);
                if (webResponse.Headers.AllKeys.Contains(ResourceKeys.SetCookie()))
                {
                    getCookieString(webResponse.Headers[ResourceKeys.SetCookie()], cookieList);
                }
                returnMsg.Add(ResourceKeys.ResponseCookieObj(), cookieList);
            }
        }

        /// <summary>
        /// Writes the body to the FileSavePath from methodData. An existing file is deleted first,
        /// because the stream opens in Append mode and would otherwise add to the old content; the
        /// parent directory is created when missing. The body is copied in blocks of up to 1024
        /// bytes until Read returns 0, so a 2500-byte body can arrive as 1024, 1024 and 452 bytes.
        /// </summary>
        private static void getResponseDownload(Stream stream, ZmReturnMsg returnMsg, ZmHash methodData, ZmHash config)
        {
            //**获取文件保存地址
            string fileSavePath = methodData.GetStringValue(ResourceKeys.FileSavePath());

            if (File.Exists(fileSavePath))
            {
                File.Delete(fileSavePath);
            }
            string direcPath = Path.GetDirectoryName(fileSavePath);
            if (!Directory.Exists(direcPath))
            {
                Directory.CreateDirectory(direcPath);
            }
            FileStream fileStream = new FileStream(fileSavePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);

            byte[] temp = new byte[1024];
            int i = stream.Read(temp, 0, temp.Length);
            while (i > 0)

            {
                fileStream.Write(temp, 0, i);
                i = stream.Read(temp, 0, temp.Length);
            }
            returnMsg.SetValue(ResourceKeys.ResponseString(), fileSavePath);
            fileStream.Close();
        }

        #region 响应Respond组合返回
        /// <summary>
        /// 响应Respond组合返回
        /// </summary>
        /// <param name="returnMsg"></param>
        /// <returns></returns>
        public static string GetResponseString(ZmReturnMsg returnMsg)
        {
            // Holds the whole body, the saved file path in download mode, or the last line sent in
            // async line mode.
            return returnMsg.GetStringValue(ResourceKeys.ResponseString());
        }
        /// <summary>
        /// 响应Respond组合返回:返回内容转为Hash对象
        /// </summary>
        /// <param name="returnMsg"></param>
        /// <returns></returns>
        public static ZmHash GetResponseJsonHash(ZmReturnMsg returnMsg)
        {
            // Parses that same string with JsonHelper, so it only gives a useful hash for a text
            // response whose body is JSON.
            return JsonHelper.JsonToHash(returnMsg.GetStringValue(ResourceKeys.ResponseString()));
        }
        #endregion
        #region 静态工具函数
        /// <summary>
        /// 添加地址栏参数
        /// </summary>
        /// <param name="url"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        public static string AddQueryToUrl(string url, ZmHash query)
        {
            // A null or empty query returns url unchanged. Otherwise every key and value is
            // written as given, with no URL encoding, and pairs are joined by '&'. The result is
            // appended after a QuestionMark, or after an Ampersand when url already contains one.
            // For example, url /a with query {x:1} gives /a, the question mark, then x, EqualSign
            // and 1.
            if (query == null || query.Count == 0)
            {
                return url;
            }
            List<string> setValStr = new List<string>();
            foreach (string key in query.Keys)
            {
                string val = query.GetStringValue(key);
                setValStr.Add(key + ResourceKeys.EqualSign() + val);
            }
            string queryStr = String.Join('&', setValStr);
            if (url.Contains(ResourceKeys.QuestionMark()))
            {
                return url + ResourceKeys.Ampersand() + queryStr;
            }
            return url + ResourceKeys.QuestionMark() + queryStr;


        }
        /// <summary>
        /// 刷新设置头部对象
        /// </summary>
        private static void setHeader(HttpWebRequest httpWebRequest, ZmHash header)
        {
            // Header keys that HttpWebRequest exposes as properties are mapped to them, since such
            // headers cannot be set through Headers.Add. Every other key, including Authorization,
            // goes into Headers.
            foreach (string key in header.Keys)
            {
                //* KeepAlive
                if (key == ResourceKeys.KeepAlive())
                {
                    // KeepAlive is only ever switched on here; a false value leaves the
                    // HttpWebRequest default, which is true.
                    if (header.GetBoolValue(ResourceKeys.KeepAlive()))
                    {
                        httpWebRequest.KeepAlive = true;
                    }
                    continue;
                }
                //* Referer
                if (key == ResourceKeys.Referer())
                {
                    string para = header.GetStringValue(ResourceKeys.Referer());
                    httpWebRequest.Referer = para;
                    continue;
                }
                //* UserAgent
                if (key == ResourceKeys.UserAgent())
                {
                    string para = header.GetStringValue(ResourceKeys.UserAgent());
                    httpWebRequest.UserAgent = para;
                    continue;
                }
                //* Accept
                if (key == ResourceKeys.Accept())
                {
                    string para = header.GetStringValue(ResourceKeys.Accept());
                    httpWebRequest.Accept = para;
                    continue;
                }
                //* Timeout
                if (key == ResourceKeys.Timeout())
                {
                    // HttpWebRequest.Timeout is in milliseconds, so 30000 waits thirty seconds for
                    // GetResponse or GetRequestStream.
                    int para = header.GetIntValue(ResourceKeys.Timeout());
                    httpWebRequest.Timeout = para;
                    continue;
                }
                //**Authorization:授权头部
                if (key == ResourceKeys.Authorization())
                {
                    string para = header.GetStringValue(ResourceKeys.Authorization());
                    httpWebRequest.Headers.Add(HttpRequestHeader.Authorization, para);
                    continue;
                }
                //**新增Header
                string toAdd = header.GetStringValue(key);
                // Each unrecognised key is logged before it is added.
                LogHelper.Write(ResourceKeys.AddHeaderLog() + key);
                httpWebRequest.Headers.Add(key, toAdd);
            }
        }
        /// <summary>
        /// 添加Multipart
        /// </summary>
        /// <param name="httpWebRequest"></param>
        /// <param name="methodData"></param>
        /// <param name="encoding"></param>
        private static void setRequestMultipart(HttpWebRequest httpWebRequest, ZmHash methodData, Encoding encoding)
        {
            //参数构建
            string boundary = ResourceKeys.BoundaryPrefix() + DateTime.Now.Ticks.ToString(ResourceKeys.TicksFormat());
            // The boundary is a prefix plus the current tick count, so it differs between
            // requests. boundaryBegin opens each part, and boundaryEnd closes the body once, after
            // all parts.
            byte[] boundaryBegin = Encoding.ASCII.GetBytes(ResourceKeys.BoundarySplit() + boundary + ResourceKeys.NewLine());
            byte[] boundaryEnd = Encoding.ASCII.GetBytes(ResourceKeys.BoundarySplit() + boundary + ResourceKeys.BoundaryEndSuffix());

            httpWebRequest.ContentType = ResourceKeys.MultipartContentTypePrefix() + boundary;
            // Sends the current user's default credentials; only the multipart path sets this.
            httpWebRequest.Credentials = CredentialCache.DefaultCredentials;

            using (Stream requestStream = httpWebRequest.GetRequestStream())
            {
                //*写Formdata
                string formdataTemplate = ResourceKeys.FormDataTemplate();
                // Text fields come from the Data hash. Each one is preceded by boundaryBegin,
                // formatted with its key and value through FormDataTemplate, then encoded with the
                // request encoding.
                ZmHash formDataHash = methodData.GetHashValue(ResourceKeys.Data());
                if (formDataHash != null)
                {
                    foreach (string key in formDataHash.Keys)
                    {
                        requestStream.Write(boundaryBegin, 0, boundaryBegin.Length);
                        string formitem = string.Format(formdataTemplate, key, formDataHash[key]);
                        byte[] formitembytes = encoding.GetBytes(formitem);
                        requestStream.Write(formitembytes, 0, formitembytes.Length);
                    }
                }
                //*写文件
                string headerTemplate = ResourceKeys.FileHeaderTemplate();
                byte[] buffer = new byte[4096];
                int bytesRead = 0;
                // Files is read without a null check, so it must be present. Each file part is
                // named by FileFieldPrefix plus its index, so the first two files become that
                // prefix followed by 0 and 1, and each part carries the file name from its
                // FileSavePath.
                ZmHashList files = methodData.GetHashListValue(ResourceKeys.Files());

                for (var i = 0; i < files.Count; i++)
                {
                    ZmHash fileOne = files[i];
                    string file = fileOne.GetStringValue(ResourceKeys.FileSavePath());
                    requestStream.Write(boundaryBegin, 0, boundaryBegin.Length);
                    string header = string.Format(headerTemplate, ResourceKeys.FileFieldPrefix() + i.ToString(), Path.GetFileName(file));
                    byte[] headerbytes = encoding.GetBytes(header);
                    requestStream.Write(headerbytes, 0, headerbytes.Length);

                    //** 1参数为文件名 2参数为文件内容流传
                    if (fileOne.GetIntValue(ResourceKeys.StreamParaSupport()) > 0)
                    {
                        // When StreamParaSupport is above zero, the part body is the byte array in
                        // StreamPara and the path only supplies the file name. Otherwise the file
                        // is read from disk in 4096-byte blocks.
                        byte[] streamByte = fileOne.GetByteArrayValue(ResourceKeys.StreamPara());
                        requestStream.Write(streamByte, 0, streamByte.Length);
                        continue;
                    }

                    //** 1参数为文件名 2参数原始文件名
                    using (FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            requestStream.Write(buffer, 0, bytesRead);
                        }
                    }
                }
                // The closing boundary is written once after all parts, even when there are no
                // fields or files.
                requestStream.Write(boundaryEnd, 0, boundaryEnd.Length);

            }
        }

        /// <summary>
        /// cookie头部添加
        /// </summary>
        /// <param name="ObjList"></param>
        /// <param name="container"></param>
        private static void setCookie(ZmHashList ObjList, CookieContainer container)
        {
            // Each hash becomes a Cookie from CookieName and CookieValue, with Domain and Path
            // taken only when present. CookieContainer.Add throws for a cookie whose domain is
            // null or empty, so entries need CookieDomain.
            foreach (ZmHash one in ObjList)
            {
                Cookie cookie = new Cookie(one.GetStringValue(ResourceKeys.CookieName()), one.GetStringValue(ResourceKeys.CookieValue()));
                cookie.Domain = null;
                if (one.ContainsKey(ResourceKeys.CookieDomain()))
                {
                    cookie.Domain = one.GetStringValue(ResourceKeys.CookieDomain());
                }
                if (one.ContainsKey(ResourceKeys.CookiePath()))
                {
                    cookie.Path = one.GetStringValue(ResourceKeys.CookiePath());
                }
                container.Add(cookie);
            }
        }
        /// <summary>
        /// cookie字符串转cookieListObj
        /// </summary>
        /// <param name="cookieString"></param>
        /// <param name="cookieList"></param>
        private static void getCookieString(string cookieString, ZmHashList cookieList)
        {
            // Splits the Set-Cookie header on commas, keeps only the first ';' segment of each
            // piece, and splits that segment on '='. Pieces without '=' are skipped. For a header
            // a=1; Path=/,b=2 this adds name a with value 1 and name b with value 2; attributes
            // such as Path are dropped.
            if (string.IsNullOrEmpty(cookieString))
            {
                return;
            }
            string[] cookies = cookieString.Split(',');
            foreach (string cookieone in cookies)
            {
                string[] oneKey = cookieone.Split(';');
                if (oneKey.Length == 0)
                {
                    continue;
                }
                string[] nameValue = oneKey[0].Split('=');
                if (nameValue.Length > 1)
                {
                    ZmHash oneObj = new ZmHash();
                    oneObj.Add(ResourceKeys.CookieName(), nameValue[0]);
                    oneObj.Add(ResourceKeys.CookieValue(), nameValue[1]);
                    cookieList.Add(oneObj);
                }
            }
        }
        /// <summary>
        /// cookieObjList转cookieListObj
        /// </summary>
        /// <param name="container"></param>
        /// <param name="cookieList"></param>
        private static void getCookie(CookieContainer container, ZmHashList cookieList)
        {

            // Copies the name and value of every cookie, adding Domain and Path only when they are
            // not empty, so the entries match the shape setCookie reads back.
            foreach (Cookie cookie in container.GetAllCookies())
            {
                ZmHash one = new ZmHash();
                one.Add(ResourceKeys.CookieName(), cookie.Name);
                one.Add(ResourceKeys.CookieValue(), cookie.Value);
                if (!string.IsNullOrEmpty(cookie.Domain))
                {
                    one.Add(ResourceKeys.CookieDomain(), cookie.Domain);
                }
                if (!string.IsNullOrEmpty(cookie.Path))
                {
                    one.Add(ResourceKeys.CookiePath(), cookie.Path);
                }
                //*保存
                cookieList.Add(one);
            }
        }
        #endregion


        #region 配置对象实现函数封装
        /**
         * Http请求配置封装
         */
        public static ZmHash ConfigGet(string url, ZmHash query)
        {
            // Starts a GET request hash with method, url and query; header, config and methodData
            // are added later with the setters below.
            return new ZmHash
            {
                { ResourceKeys.ConfigMethod(), ResourceKeys.Get() },
                { ResourceKeys.ConfigUrl(), url },
                { ResourceKeys.ConfigQuery(), query },
            };
        }
        /*设置Header属性
         */
        public static void SetHeaderToConfig(ZmHash requestConfig, ZmHash header)
        {
            // Replaces the whole header hash.
            requestConfig.Set(ResourceKeys.ConfigHeader(), header);
        }
        /// <summary>
        /// Reads the stored header hash, sets one key and stores the hash again under the same key.
        /// </summary>
        public static void ConfigSetHeaderKeyValues(ZmHash requestConfig, String key, Object val)
        {
            ZmHash header = requestConfig.GetHashValue(ResourceKeys.ConfigHeader());
            header.Set(key, val);
            requestConfig.Set(ResourceKeys.ConfigHeader(), header);
        }
        /// <summary>
        /// Same pattern for query entries, which AddQueryToUrl later appends to the URL.
        /// </summary>
        public static void ConfigSetQueryKeyValues(ZmHash requestConfig, String key, Object val)
        {
            ZmHash query = requestConfig.GetHashValue(ResourceKeys.ConfigQuery());
            query.Set(key, val);
            requestConfig.Set(ResourceKeys.ConfigQuery(), query);
        }
        /// <summary>
        /// Same pattern for options such as ResponseEncoding, StreamReadLine or UseCertificate,
        /// which the request code reads.
        /// </summary>
        public static void ConfigSetConfigKeyValues(ZmHash requestConfig, String key, Object val)
        {
            ZmHash config = requestConfig.GetHashValue(ResourceKeys.ConfigConfig());
            config.Set(key, val);
            requestConfig.Set(ResourceKeys.ConfigConfig(), config);
        }

        /*设置config属性
         */
        public static void SetConfigToConfig(ZmHash requestConfig, ZmHash config)
        {
            requestConfig.Set(ResourceKeys.ConfigConfig(), config);
        }
        /// <summary>
        /// Unpacks the hash built above and sends it with the blocking Request. Header and config
        /// must be set, even if empty, because Request reads both without null checks.
        /// </summary>
        public static ZmReturnMsg RequestByConfig(ZmHash requestConfig)
        {
            string method = requestConfig.GetStringValue(ResourceKeys.ConfigMethod());
            string url = requestConfig.GetStringValue(ResourceKeys.ConfigUrl());
            ZmHash query = requestConfig.GetHashValue(ResourceKeys.ConfigQuery());
            ZmHash methodData = requestConfig.GetHashValue(ResourceKeys.ConfigMethodData());
            ZmHash header = requestConfig.GetHashValue(ResourceKeys.ConfigHeader());
            ZmHash config = requestConfig.GetHashValue(ResourceKeys.ConfigConfig());
            return Request(method, url, query, methodData, header, config);
        }
        /// <summary>
        /// Same unpacking, sent with RequestAsync. The returned message is only the immediate
        /// status, and results arrive through callback.
        /// </summary>
        public static ZmReturnMsg RequestByConfigAsync(ZmHash requestConfig, ZmReturnMsg context, CommonInterfaceFunction callback)
        {
            string method = requestConfig.GetStringValue(ResourceKeys.ConfigMethod());
            string url = requestConfig.GetStringValue(ResourceKeys.ConfigUrl());
            ZmHash query = requestConfig.GetHashValue(ResourceKeys.ConfigQuery());
            ZmHash methodData = requestConfig.GetHashValue(ResourceKeys.ConfigMethodData());
            ZmHash header = requestConfig.GetHashValue(ResourceKeys.ConfigHeader());
            ZmHash config = requestConfig.GetHashValue(ResourceKeys.ConfigConfig());
            return RequestAsync(method, url, query, methodData, header, config, context, callback);
        }
        #endregion

        #region 简便函数，对请求配置函数的简便封装
        /*POST请求
         */
        internal static ZmHash BuildPostConfig(string url, ZmHash query, ZmHash methodData)
        {
            // Builds a POST request hash. methodData must contain ContentType and Data in the
            // shape Request expects.
            return new ZmHash
            {
                { ResourceKeys.ConfigMethod(), ResourceKeys.Post() },
                { ResourceKeys.ConfigUrl(), url },
                { ResourceKeys.ConfigQuery(), query },
                { ResourceKeys.ConfigMethodData(), methodData },
            };
        }
        /*POST请求:JSON内容
         */
        internal static ZmHash BuildJsonPostConfig(string url, ZmHash query, ZmHash methodData)
        {
            // Wraps the caller's hash: the whole methodData is serialised to one JSON string used
            // as the body, with ContentType Json.
            ZmHash methodDataNew = new ZmHash();
            methodDataNew.Add(ResourceKeys.ContentType(), ResourceKeys.Json());
            string methodListData = JsonHelper.HashToJson(methodData);
            methodDataNew.Add(ResourceKeys.Data(), methodListData);
            return BuildPostConfig(url, query, methodDataNew);
        }
        /*POST请求:表单内容
         */
        internal static ZmHash BuildFormPostConfig(string url, ZmHash query, ZmHash methodData)
        {
            // Turns methodData into key, EqualSign, value pairs joined by Ampersand, where a null
            // value becomes empty text; values are not URL encoded. With {a:1,b:null} the Data
            // string is a, EqualSign, 1, Ampersand, b, EqualSign. A null or empty methodData adds
            // no Data entry.
            ZmHash methodDataNew = new ZmHash();
            methodDataNew.Add(ResourceKeys.ContentType(), ResourceKeys.FormUrlencoded());
            if (methodData != null && methodData.Count > 0)
            {
                List<string> setValStr = new List<string>();
                foreach (string key in methodData.Keys)
                {
                    setValStr.Add(key + ResourceKeys.EqualSign() + methodData[key]?.ToString());
                }
                string methodListData = String.Join(ResourceKeys.Ampersand(), setValStr);
                methodDataNew.Add(ResourceKeys.Data(), methodListData);
            }
            return BuildPostConfig(url, query, methodDataNew);
        }
        #endregion
    }
}
