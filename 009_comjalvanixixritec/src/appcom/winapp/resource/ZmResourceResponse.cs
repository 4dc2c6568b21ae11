using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace com.jalvanix.ixritec.appcom.winapp.resource
{
    /// <summary>
    /// 进程内资源处理给浏览器的应答：状态、内容类型、应答头和内容
    /// </summary>
    public class ZmResourceResponse
    {
        public HttpStatusCode HttpStatus { get; set; } = HttpStatusCode.OK;

        public string MimeType { get; set; } = "text/html";

        public Dictionary<string, string> Headers { get; set; } = new Dictionary<string, string>();

        public Stream ContentStream { get; set; } = new MemoryStream();

        public long ContentLength
        {
            get { return ContentStream.Length; }
        }

        public static ZmResourceResponse FromBytes(HttpStatusCode status, string mimeType, byte[] content)
        {
            var response = new ZmResourceResponse() { HttpStatus = status, MimeType = mimeType, ContentStream = new MemoryStream(content ?? new byte[0]) };
            if (!string.IsNullOrEmpty(mimeType))
            {
                response.Headers["Content-Type"] = mimeType;
            }
            return response;
        }

        public static ZmResourceResponse FromText(HttpStatusCode status, string mimeType, string text)
        {
            return FromBytes(status, mimeType, Encoding.UTF8.GetBytes(text ?? ""));
        }
    }
}
