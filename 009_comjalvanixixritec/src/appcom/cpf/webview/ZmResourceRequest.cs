using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.StartViews;
using QuanoTec.WebApp.Service;
using QuanoTec.WebStart.Controllers;
using System;
using System.Collections.Specialized;

namespace com.jalvanix.ixritec.appcom.cpf.webview
{
    /// <summary>
    /// 浏览器（CEF 或 WebView2）发给进程内资源处理的一个请求：地址、方法、请求头、提交的数据。
    /// 应答写在请求上（ResponseContentData、HttpStatus、ResponseHeaders），设计视图用 RazorRenderEngine 生成HTML。
    /// Cookie 的读写由各内核的子类实现。
    /// </summary>
    public class ZmResourceRequest : ZmServiceRequest
    {
        public ZmResourceRequest(Uri uri, string method, NameValueCollection headers, byte[] postData, string[] uploadFiles, Object cefRequest)
        {
            RequestUri = uri;
            BrowserRequest = cefRequest;
            UploadFiles = uploadFiles;
            Headers = new ZmHash();
            if (headers != null)
            {
                foreach (string key in headers.Keys)
                {
                    Headers.Set(key, headers[key]);
                }
            }
            RawPostData = postData;
            if (postData != null && postData.Length > 0)
            {
                // 表单按字段解析，其它（json、文本）按文本
                string contentType = headers?["Content-Type"] ?? "";
                GetPostType = contentType.StartsWith("application/x-www-form-urlencoded") ? GetPostTypeForm : GetPostTypeText;
            }
            SetRequestDataFromRaw();
            HttpMethod = method;
        }

        /// <summary>
        /// 内核原来的请求对象
        /// </summary>
        public Object BrowserRequest { get; }

        /// <summary>
        /// 上传的本地文件
        /// </summary>
        public string[] UploadFiles { get; }

        /// <summary>
        /// 设计视图：控制器的 ViewData 和结果的 Model 交给 /Views/{控制器}/{方法}.cshtml 生成HTML
        /// </summary>
        public override void ResponseDesignViewResult(DesignViewResult designViewResult, DesignControllerBase instance, ZmRouteConfiguration route)
        {
            var viewContext = new ViewContext(new HttpContext(this));
            if (instance.ViewData.Count > 0)
            {
                foreach (string key in instance.ViewData.Keys)
                {
                    viewContext.ViewData[key] = instance.ViewData[key];
                }
            }
            string viewPath = "/Views/" + route.ControllerName + "/" + route.MethodName + ".cshtml";
            string html = new RazorRenderEngine().Execute(viewPath, designViewResult.Model, viewContext);
            ResponseWriteContent(html, "text/html; charset=utf-8");
        }
    }
}
