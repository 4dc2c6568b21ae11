/*
 * Sends one form-encoded POST to a fixed keyword endpoint with an access-token header. It collects
 * the response status, method, headers and body into a StringBuilder. Error responses are read in
 * the same way as successful ones.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Core2;

namespace App.Export
{
    internal class KeywordApiClient
    {
        private const string urlHost = @"http://apis.5118.com";
        private const string urlPath = "/keyword/word/v2";
        private const string method = "POST";
        private const string AccessToken = "YOUR_ACCESS_TOKEN"; //必填

        internal static void SendKeywordRequest(string word, int page = 1)
        {
            StringBuilder sbuilder = new StringBuilder();
            String querys = ResourceKeys.Empty();
            // For example, word "abc" with page 2 gives "word=abc&useCn=0&page=2"; the word is
            // inserted exactly as given.
            string body = "word=" + word + "&useCn=0&page=" + page.ToString();
            string url = urlHost + urlPath;

            HttpWebRequest httpReq = null;
            HttpWebResponse httpRsp = null;

            // querys is empty here, so url stays as host plus path.
            if (0 < querys.Length)
                url = url + "?" + querys;

            if (urlHost.Contains("https://"))
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateCertificate);

                httpReq = (HttpWebRequest)WebRequest.CreateDefault(new Uri(url));
            }
            else
            {
                httpReq = (HttpWebRequest)WebRequest.Create(url);

            }

            httpReq.Method = method;
            httpReq.Headers.Add("AccessToken", AccessToken);
            httpReq.ContentType = "application/x-www-form-urlencoded";


            // The request stream has to be written and closed before GetResponse is called.
            if (0 < body.Length)
            {
                byte[] data = Encoding.UTF8.GetBytes(body);
                using (Stream stream = httpReq.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            try
            {
                httpRsp = (HttpWebResponse)httpReq.GetResponse();
            }
            catch (WebException ex)
            {
                // A WebException for an HTTP error status still carries the server's response, so
                // that response is read instead of the exception being rethrown.
                httpRsp = (HttpWebResponse)ex.Response;
            }


            using (httpRsp)
            {
                sbuilder.AppendLine(httpRsp.StatusCode.ToString());
                sbuilder.AppendLine(httpRsp.Method);
                sbuilder.AppendLine(httpRsp.Headers.ToString());


                using (StreamReader reader = new StreamReader(httpRsp.GetResponseStream(), Encoding.GetEncoding("utf-8")))
                {
                    sbuilder.AppendLine(reader.ReadToEnd());
                }
                sbuilder.AppendLine("FINISH");
            }
        }

        /// <summary>
        /// Accepts a certificate only when no SSL policy error is reported.
        /// </summary>
        public static bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
    }
}
