using System.IO;
using System.Text;
using Microsoft.AspNetCore.Http;

namespace QuanoTec.Pay
{
    public class OnlinePayHelper
    {
        /// <summary>
        /// The whole request as text for the log: request line, headers, a blank line and the body.
        /// </summary>
        public static string WriteRequest(HttpRequest request)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(request.Method).Append(' ').Append(request.Scheme).Append("://").Append(request.Host)
                .Append(request.PathBase).Append(request.Path).Append(request.QueryString).AppendLine();
            foreach (var header in request.Headers)
            {
                sb.Append(header.Key).Append(": ").Append(header.Value.ToString()).AppendLine();
            }
            sb.AppendLine().Append(ReadBody(request));
            return sb.ToString();
        }

        /// <summary>
        /// Reads the body and rewinds it, so that it can be read again by the payment check.
        /// </summary>
        public static string ReadBody(HttpRequest request)
        {
            request.EnableBuffering();
            request.Body.Position = 0;
            using (StreamReader reader = new StreamReader(request.Body, Encoding.UTF8, false, 1024, true))
            {
                string body = reader.ReadToEndAsync().GetAwaiter().GetResult();
                request.Body.Position = 0;
                return body;
            }
        }
    }
}
