/*
 * Extension helpers over ASP.NET Core request and response objects: a blocking text write, a
 * header add, and rebuilding the full request URL from its parts.
 */
using Microsoft.AspNetCore.Http;
using System.Linq;
using System.Text;
using QuanoTec.Toolkit;

namespace QuanoTec.Util.Com
{
    /// <summary>
    /// 扩展方法
    /// </summary>
    internal static class ExtendMethods
    {
        /// <summary>
        /// 使用异步写入，减少I/O压力
        /// </summary>
        internal static void Write(this HttpResponse response, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Blocks on WriteAsync so callers stay synchronous; null or empty text writes
                // nothing.
                response.WriteAsync(text).GetAwaiter().GetResult();
            }
        }

        internal static void AddHeader(this HttpResponse response, string key, string text)
        {
            response.Headers.Add(key, text);
        }

      
        internal static string GetAbsoluteUri(this HttpRequest request)
        {
            return new StringBuilder()
                .Append(request.Scheme)
                .Append("://")
                .Append(request.Host)
                .Append(request.PathBase)
                .Append(request.Path)
                .Append(request.QueryString)
                .ToString();
        }
    }
}
