using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.cpf.webview;
using com.jalvanix.ixritec.cpfcef;
using CPF.Cef;
using QuanoTec.WebApp.Service;
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace com.jalvanix.ixritec.appcom.winapp.resource
{
    /// <summary>
    /// 进程内的资源服务：浏览器对注册域名的请求不出进程，按顺序由应用自己生成的页面、项目的静态文件、
    /// 数据服务（ZmDataServiceProviderBase 的控制器，设计视图用 RazorRenderEngine 生成）回答，都不是时回答 404。
    /// </summary>
    public class ZmResourceHandler : CefResourceHandler
    {
        public ZmResourceHandler(ZmSchemeConfiguration configuration)
        {
            Configuration = configuration;
        }

        public ZmSchemeConfiguration Configuration { get; }

        /// <summary>
        /// 在线程池的一个线程上处理整个请求（请求的上下文数据按线程保存）
        /// </summary>
        public static Task<ZmResourceResponse> GetResourceResponseStaticAsync(ZmResourceRequest request)
        {
            return Task.Run(() => GetResourceResponse(request));
        }

        public static ZmResourceResponse GetResourceResponse(ZmResourceRequest request)
        {
            try
            {
                //应用自己生成的页面
                string page = WebViewRunTime.Current?.LoadDynamicPage(request.Uri);
                if (page != null)
                {
                    return ZmResourceResponse.FromText(HttpStatusCode.OK, "text/html; charset=utf-8", page);
                }
                //项目的静态文件
                if (ZmDataServiceProviderBase.StaticFilesContitions(request))
                {
                    var filePath = HttpContextStatic.GetCurrentItem("rewriteFilePath") as string;
                    return ZmResourceResponse.FromBytes(HttpStatusCode.OK, ZmDataServiceProviderBase.GetProcessStaticType(filePath), File.ReadAllBytes(filePath));
                }
                //数据服务
                if (ZmDataServiceProviderBase.WebControllerContitions(request))
                {
                    ZmDataServiceProviderBase.Current.ProcessRequest(request);
                    return FromRequest(request);
                }
                return ZmResourceResponse.FromText(HttpStatusCode.NotFound, "text/plain; charset=utf-8", "Not Found: " + request.Uri.AbsolutePath);
            }
            catch (Exception ex)
            {
                var inner = ex.InnerException ?? ex;
                return ZmResourceResponse.FromText(HttpStatusCode.InternalServerError, "text/plain; charset=utf-8", inner.ToString());
            }
        }

        /// <summary>
        /// 请求上写下的应答：状态、内容类型、应答头、Cookie 设置
        /// </summary>
        private static ZmResourceResponse FromRequest(ZmResourceRequest request)
        {
            var response = ZmResourceResponse.FromBytes(request.HttpStatus, request.ResponseContentType, request.ResponseContentData);
            foreach (string key in request.ResponseHeaders.Keys)
            {
                response.Headers[key] = request.ResponseHeaders.GetStringValue(key);
            }
            return response;
        }
    }
}
