using System.Net.Http;
using System.Text;

namespace QuanoTec.Util
{
    /// <summary>
    /// 同步 HTTP 请求: the response body as text. A failed status throws HttpRequestException.
    /// </summary>
    public class HttpRequestUtil
    {
        private static readonly HttpClient Client = new HttpClient();

        public static string HttpGetString(string url)
        {
            using (HttpResponseMessage response = Client.GetAsync(url).GetAwaiter().GetResult())
            {
                response.EnsureSuccessStatusCode();
                return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Posts the body as application/json (UTF-8).
        /// </summary>
        public static string HttpPostJson(string url, string body)
        {
            using (StringContent content = new StringContent(body ?? string.Empty, Encoding.UTF8, "application/json"))
            using (HttpResponseMessage response = Client.PostAsync(url, content).GetAwaiter().GetResult())
            {
                response.EnsureSuccessStatusCode();
                return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }
    }
}
