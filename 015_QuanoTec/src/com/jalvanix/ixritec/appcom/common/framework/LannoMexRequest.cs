/*
 * Adapts an ASP.NET Core HttpContext to the ZmActiveRequest contract used by the framework. Reads
 * go to the query, form, cookies, headers, session and a cached JSON body; writes set status
 * codes, headers and content, blocking on each asynchronous call so callers stay synchronous. It
 * also renders a DesignViewResult through the MVC view engine and streams server-sent events,
 * either in a self-driven loop or through Begin, Text or Raw, and End calls that share a
 * StreamWriter stored under "sseWriter" in a ZmReturnMsg. Instances come from CreateByHttpContext,
 * and most members dereference Httpcontext without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Threading;

using Microsoft.AspNetCore.Http;
using System.IO;
using QuanoTec.Util.Com;
using QuanoTec.Toolkit.TalreLio.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Microsoft.Extensions.Primitives;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    public class LannoMexRequest : ZmActiveRequest
    {
        public Microsoft.AspNetCore.Http.HttpContext Httpcontext { set; get; }

        public Microsoft.AspNetCore.Http.HttpRequest Request { get { return Httpcontext.Request; } }

        public Microsoft.AspNetCore.Http.HttpResponse Response { get { return Httpcontext.Response; } }

        public override string GetPostJson()
        {
            // The body is cached after the first read; an empty body is not, so a second call
            // reads the stream again.
            if (!string.IsNullOrEmpty(this.CurPostJson)) return CurPostJson;

            // Disposing the reader also closes Request.Body, which is why later reads must go
            // through CurPostJson.
            using (var stream = new System.IO.StreamReader(Request.Body))
            {
                string body=stream.ReadToEndAsync().Result;
                stream.Close();
                CurPostJson = body;
                return body;
            }          
        }
        public string CurPostJson { set; get; }

        public override bool IsPost()
        {
            return StringUtil.NoCaseEqual(Request.Method, "Post");
        }

        public override string QueryString(string key)
        {
            // The query wins; the form is consulted only when the query value is null or empty,
            // the method is POST and the content type is a form. Repeated keys join with commas,
            // so a=1&a=2 gives "1,2"; a missing key gives null.
            string val = (string)Request.Query[key];
            if ((string.IsNullOrEmpty(val)) && IsPost() && Request.HasFormContentType)
            {
                if (Request.Form.ContainsKey(key))
                {
                    StringValues strVals= Request.Form[key];
                    if (strVals.Count>0)
                    {
                        val=(string)strVals;
                    }
                }
            }
            return val;
        }

        public override void ResponseWriteContent(string text, string contentType)
        {
            // The content type is set first because headers cannot change once the body has
            // started.
            Response.ContentType = contentType;
            Response.WriteAsync(text).Wait();
        }

        public override void ResponseSendFile(string filePath)
        {
            Response.SendFileAsync(filePath).Wait();
        }

        public override void ResponseWriteBytes(byte[] bytes, int start, int length)
        {
            Response.Body.WriteAsync(bytes, start, length).Wait();
        }

        public override string getRequestPathAndQuery()
        {
            string pathValue = Request.Path.Value;
            string queryValue = Request.QueryString.Value;
            // Path /a with query ?x=1 gives /a?x=1; QueryString.Value already starts with '?', and
            // an empty query leaves the path alone.
            if (!string.IsNullOrEmpty(queryValue))
            {
                pathValue += queryValue;
            }
            return pathValue;
        }
        public override string getRequestPath()
        {
            string pathValue = Request.Path.Value;           
            
            return pathValue;
        }


        public override string getHostValue()
        {
            string hostValue = Request.Host.Value;
            return hostValue;
        }
        public override string getRequestServerUrl()
        {
            string hostValue = Request.Host.Value;
            return Request.Scheme + "://" + hostValue;
        }

        public override void SetCookieDomain(string cookieName, string cookieValue, string domain)
        {
            // An empty domain and zero seconds give a host-only session cookie.
            SetCookieDomainExpire(cookieName, cookieValue, domain, 0);
        }
        public override void SetCookie(string cookieName, string cookieValue)
        {
            SetCookieDomain(cookieName,cookieValue,"");
        }

        public override void SetCookieDomainExpire(string cookieName, string cookieValue, string domain, int second)
        {
            // An empty name or value sets nothing.
            if ((string.IsNullOrEmpty(cookieName)) || (string.IsNullOrEmpty(cookieValue))) { return; }
            if (this.Httpcontext != null)
            {
                CookieOptions cookieOptions = new CookieOptions();
                // A non-empty domain scopes the cookie; a null domain throws
                // NullReferenceException here.
                if (domain.Length > 0)
                {
                    cookieOptions.Domain = domain;
                }
                if (second > 0)
                {
                    // Expiry is local now plus the given seconds; zero or negative seconds leave
                    // no Expires, so the cookie ends with the browser session.
                    cookieOptions.Expires = new DateTimeOffset(DateTime.Now.AddSeconds(second));
                }
                Response.Cookies.Append(cookieName, cookieValue, cookieOptions);                
            }
        }
        public override void ExpireCookie(string cookieName)
        {
            if ((string.IsNullOrEmpty(cookieName))) { return; }
            if (this.Httpcontext != null)
            {              
                Response.Cookies.Delete(cookieName);
            }
        }
        public override string GetCookie(string cookieName)
        {
            if ((string.IsNullOrEmpty(cookieName))) { return string.Empty; }
            if (this.Httpcontext == null) return string.Empty;

            string val;
              
            if(Request.Cookies.TryGetValue(cookieName,out val))
            {
                 return val;
            }
          
            return string.Empty;
        }

        public override bool ExistCookie(string cookieName)
        {
            if ((string.IsNullOrEmpty(cookieName)) || (this.Httpcontext == null))
            { return false; }  

            // The indexer returns null for a missing cookie, so this check alone decides the false
            // case.
            if (Request.Cookies[cookieName]==null)
            {
                return false;
            }

            return Request.Cookies.ContainsKey(cookieName);

        }

        public override void WebRedirect(string url)
        {
            Response.Redirect(url);
        }

        public override void WebBadRequest()
        {
            // Only the status code changes; no body is written and the response must not have
            // started yet.
            Response.StatusCode = 400;
        }

        public override void WebUnauthorized()
        {
            Response.StatusCode = 401;
        }

        public override void WebForbidden()
        {
            Response.StatusCode = 403;
        }

        public override string GetCurrentUserIp()
        {
            // Throws when the connection has no known remote address.
            return Httpcontext.Connection.RemoteIpAddress.ToString();
        }

        public override string GetUserAgent()
        {
            return (string)Request.Headers[Microsoft.Net.Http.Headers.HeaderNames.UserAgent];
        }



        public override string GetReferer()
        {
            return (string)Request.Headers[Microsoft.Net.Http.Headers.HeaderNames.Referer];
        }

        public override void SetContentTypeAndEncoding(string contentType, string characterEncoding)
        {
            // text/html with utf-8 gives text/html;charset=utf-8.
            Response.ContentType = contentType + ";charset=" + characterEncoding;
        }

        public override void SetContentType(string contentType)
        {
            Response.ContentType = contentType;
        }

        public override void AddHeader(string key, string val)
        {
            // Headers.Add throws ArgumentException when the key is already present.
            Response.Headers.Add(key, val);
        }
        public override string QueryHeaderString(string key)
        {
            return (string)Request.Headers[key];
        }

        public override ZmHashList GetUploadInfos()
        {
            ZmHashList zmHashList = new ZmHashList();
            // Reading Request.Form needs a form content type and throws otherwise. Uploaded files
            // take priority; the base64 fields are read only when no file part is present.
            if (Request.Form.Files.Count > 0)
            {
                foreach (var file in Request.Form.Files)
                {
                    ZmHash zmHash = new ZmHash();
                    long length = file.Length;
                    byte[] fileBytes = new byte[length];
                    using (var memoryStream = new System.IO.MemoryStream())
                    {
                        // Each file is copied fully into memory; FileLength is the size the upload
                        // reported.
                        file.CopyTo(memoryStream);
                        fileBytes = memoryStream.ToArray();
                    }
                    zmHash.Add("FileName", file.FileName);
                    zmHash.Add("FileLength", length);
                    zmHash.Add("FileContent", fileBytes);
                    zmHashList.Add(zmHash);
                }
            }
            else
            {
                //兼容base64类型
                string base64Content = (string)Request.Form["file__base64__content"];
                if (!string.IsNullOrEmpty(base64Content))
                {
                    string fileName = (string)Request.Form["file__base64__name"];                   

                    string fileLength = (string)Request.Form["file__base64__size"];
                    // Here FileLength is the decoded byte count, not the submitted size field.
                    byte[] fileBytes = CryptUtil.ByteArrayFromBase64String(base64Content);
                    ZmHash zmHash = new ZmHash();
                    zmHash.Add("FileName", fileName);
                    zmHash.Add("FileLength", fileBytes.Length);
                    zmHash.Add("FileContent", fileBytes);
                    zmHashList.Add(zmHash);
                }
            }

            // One ZmHash per file with FileName, FileLength and FileContent; an empty list when
            // nothing was uploaded.
            return zmHashList;
        }


        public override void ResponseFileBytes(string fileTitleName, string contentOutType, byte[] fileContent)
        {

        }

        public override void ResponseFilePath(string fileTitleName, string contentOutType, string fileLocalPath)
        {

        }

        public override ICollection<string> GetAllQueryKeys()
        {
            return Request.Query.Keys;
        }

        public override string QueryFormString(string key)
        {
            return (string)Request.Form[key];
        }

        public override string GetContentType()
        {
            return Request.ContentType;
        }

        public override bool IsHttpsRequest()
        {
            return false;
        }

        public override string GetSessionId()
        {
            // Session access needs session middleware; without it Httpcontext.Session throws
            // InvalidOperationException.
            return Httpcontext.Session.Id;
        }

        public override void SetSessionValue(string key, byte[] value)
        {
            Httpcontext.Session.Set(key, value);
        }

        public override void SessionClear()
        {
            Httpcontext.Session.Clear();
        }


        public bool TryGetSessionValue(string key,out byte[] value)
        {
            return Httpcontext.Session.TryGetValue(key, out value);
        }


        public override void SetSessionStringValue(string key, string val)
        {
            // Strings are stored as UTF-8 bytes, matching the decode in GetSessionStringValue.
            SetSessionValue(key, System.Text.Encoding.UTF8.GetBytes(val));
        }

        public override string GetSessionStringValue(string key)
        {
            string dataVal = null;
            byte[] val;
            // A missing key returns null rather than an empty string.
            if (TryGetSessionValue(key,out val))
            {
                 dataVal= System.Text.Encoding.UTF8.GetString(val);
            }
            return dataVal;
        }

        public static LannoMexRequest CreateByHttpContext(HttpContext httpContext)
        {
            // HttpMethod is copied once from the request method.
            return new LannoMexRequest() {  Httpcontext= httpContext, HttpMethod = httpContext.Request.Method};
        }


        public override void ResponseDesignViewResult(  QuanoTec.WebStart.Controllers.DesignViewResult designViewResult, QuanoTec.WebStart.Controllers.DesignControllerBase instance, QuanoTec.WebApp.Service.ZmRouteConfiguration route)
        {

            // An ActionContext built from the route names lets the MVC view engine find and render
            // the view outside a real controller action; the controller's ViewData entries are
            // copied before its Model is set, and the call blocks until rendering ends.
            var actionContext = new Microsoft.AspNetCore.Mvc.ActionContext
            {
                HttpContext = this.Httpcontext,
                RouteData = new Microsoft.AspNetCore.Routing.RouteData(this.Request.RouteValues),
                ActionDescriptor = new Microsoft.AspNetCore.Mvc.Controllers.ControllerActionDescriptor
                {
                    ControllerName = route.ControllerName,
                    ActionName = route.MethodName
                }
            };
            var viewData = new Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary(new Microsoft.AspNetCore.Mvc.ModelBinding.EmptyModelMetadataProvider(), actionContext.ModelState);
            if (instance.ViewData.Count > 0)
            {
                foreach (string key in instance.ViewData.Keys)
                {
                    viewData[key] = instance.ViewData[key];
                }               
            }           
            viewData.Model = designViewResult.Model;
            var viewResult = new Microsoft.AspNetCore.Mvc.ViewResult
            {
                ViewName = "/Views/" + route.ControllerName + "/" + route.MethodName + ".cshtml",
                ViewData = viewData
            };

            viewResult.ExecuteResultAsync(actionContext).Wait();
        }

        public override void AddQueryStrings(ZmHash querys)
        {
            if (querys != null&&querys.Count>0)
            {
                // Keys are appended to the existing query, so "?a=1" plus b=2 becomes "?a=1&b=2"
                // and a key already present gains a second value; null or empty input changes
                // nothing.
                var qs = new QueryString(Request.QueryString.ToString());
                foreach (string key in querys.Keys)
                {                   
                    qs = qs.Add(key, querys.GetStringValue(key));
                }
                Request.QueryString = qs;
            }
        }

        private void SetClientCache(Microsoft.AspNetCore.Http.HttpResponse response, DateTime lastModified)
        {
            int clientCacheminutes = 100;        
            string modifiedSince = this.QueryHeaderString(Microsoft.Net.Http.Headers.HeaderNames.IfModifiedSince);
            DateTime modifiedSinceTime;
            int cacheSecondTicks = 0;
            if (!string.IsNullOrEmpty(modifiedSince))
            {
                // DateTime.Parse throws FormatException on a header it cannot read.
                modifiedSinceTime = DateTime.Parse(modifiedSince);
                cacheSecondTicks = new TimeSpan(DateTime.Now.Ticks - modifiedSinceTime.Ticks).Seconds;
            }
            if (!string.IsNullOrEmpty(modifiedSince) && cacheSecondTicks < clientCacheminutes)
            {
                response.StatusCode = 304;                
                Response.Write(System.DateTime.Now.ToString());
            }
            else
            {
                Response.Write(System.DateTime.Now.ToString());
                SetClientCaching(response, DateTime.Now);
            }
        }

        private void SetClientCaching(Microsoft.AspNetCore.Http.HttpResponse response, DateTime lastModified)
        {
            
        }
        public override object GetRawContext()
        {
            return Httpcontext;
        }
        public override object GetRawRequest()
        {
            return Request;
        }
        public override object GetRawResponse()
        {
            return Response;
        }

        public override void serverSentEvents(ZmReturnMsg context, CommonInterfaceFunction callback, ZmHash options)
        {           
            // Pause between callback rounds defaults to 3 seconds; the options' sleepSecond
            // replaces it, and zero or less means no pause. A null options throws at ContainsKey.
            int sleepSecond = 3;
            if (options.ContainsKey("sleepSecond"))
            {
                sleepSecond = options.GetIntValue("sleepSecond");
            }

            var response = this.Response;
            response.ContentType = "text/event-stream";
            response.Headers.Add("Cache-Control", "no-cache");
            response.Headers.Add("Connection", "keep-alive");
            int loopCount = 0;
            // 创建一个StreamWriter来辅助写入SSE数据
            StreamWriter writer = new StreamWriter(response.Body, Encoding.UTF8, -1, true);
            try
            {
                // Runs until the client disconnects or the callback answers with a non-OK status.
                while (!this.Httpcontext.RequestAborted.IsCancellationRequested)
                {
                    // Each round passes the callback a fresh message holding the writer, this
                    // request and a loop count starting at 1, so it can write through
                    // serverSentText or serverSentRaw.
                    ZmReturnMsg result = ZmReturnMsg.OkMsg("ok");
 
                    result.Add("test", "hello");
                    result.Add("sseWriter", writer);
                    result.Add("activeRequest", this);
                    loopCount++;

                    result.Add("loopCount", loopCount);
                    try
                    {
                        // A non-OK result sends the data line server_sse_cus_end, waits 5 seconds
                        // and leaves; the finally block still disposes the writer.
                        if( callback(context,result).IsStatusOk()==false)
                        {
                            this.serverSentText(result, "server_sse_cus_end");
                            Thread.Sleep(5000);
                            return ;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A callback exception is sent to the client as a data line and the loop
                        // continues.
                        serverSentText(result, ex.Message);
                    }

                    if (sleepSecond > 0)
                    {
                        Thread.Sleep(sleepSecond * 1000);
                    }
                }
            }
            finally
            {
                if (writer != null)
                {
                    // DisposeAsync flushes any buffered text; it is run on the thread pool and
                    // waited on so this method stays synchronous.
                    Task.Run(async () => {
                        await writer.DisposeAsync();
                        
                    }).GetAwaiter().GetResult();
                }
            }
        }


        public override void serverSentText(ZmReturnMsg callBackContext, string text)
        {
            // The writer comes from the "sseWriter" entry that serverSentEventsBegin or
            // serverSentEvents stored.
            StreamWriter writer = callBackContext.GetValue<StreamWriter>("sseWriter");

            // Text hi is sent as data:hi followed by "\n" and the writer's NewLine.
            Task.Run(async () => {
                // 发送SSE数据到客户端
                await writer.WriteLineAsync("data:" + text + "\n"); // 双换行符表示事件的结束
                                                                    // 异步刷新以确保数据发送

                await writer.FlushAsync();
             
            }).GetAwaiter().GetResult();
        }

        public override void serverSentRaw(ZmReturnMsg callBackContext, string raw)
        {
            StreamWriter writer = callBackContext.GetValue<StreamWriter>("sseWriter");

            // Raw text gets only the writer's NewLine, so the caller must supply the data: prefix
            // and the blank line that ends an event.
            Task.Run(async () => {
                // 发送SSE数据到客户端
                await writer.WriteLineAsync(raw);
                // 异步刷新以确保数据发送
                await writer.FlushAsync();
                
            }).GetAwaiter().GetResult();
        }


        /// <summary>
        /// Starts a caller-driven stream: set the event-stream headers before anything is written,
        /// then pass the returned message to serverSentText or serverSentRaw, poll
        /// serverSentEventsNeedEnd and finish with serverSentEventsEnd to flush and release the
        /// writer.
        /// </summary>
        public override ZmReturnMsg serverSentEventsBegin()
        {           
            var response = this.Response;
            response.ContentType = "text/event-stream";
            response.Headers.Add("Cache-Control", "no-cache");
            response.Headers.Add("Connection", "keep-alive");
            // 创建一个StreamWriter来辅助写入SSE数据
            StreamWriter writer = new StreamWriter(response.Body, Encoding.UTF8, -1, true);
            ZmReturnMsg result = ZmReturnMsg.OkMsg("ok");
            result.Add("test", "hello");
            result.Add("sseWriter", writer);
            result.Add("activeRequest", this);
            return result;
           
        }

        public override void serverSentEventsEnd(ZmReturnMsg callBackContext)
        {
            StreamWriter writer = callBackContext.GetValue<StreamWriter>("sseWriter");

            // Disposing with leaveOpen set flushes the writer but leaves the response body open.
            if (writer != null)
            {
                Task.Run(async () => {
                    await writer.DisposeAsync();

                }).GetAwaiter().GetResult();
               
            }
            
        }


        public override bool serverSentEventsNeedEnd(ZmReturnMsg callBackContext)
        {
            // True once the client has disconnected.
            return this.Httpcontext.RequestAborted.IsCancellationRequested;
        }



    }


}
