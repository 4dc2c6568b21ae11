// Stands in for AlibabaCloud.OpenApiClient (Client and Models.Config) of the AlibabaCloud.OpenApiClient package (not served).
// The host in Config.Endpoint is not called: every request goes to the local endpoint that the setting
// ALIBABACLOUD_SERVICE_URL names, http://127.0.0.1:18085/ when it is unset.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using Tea;

namespace AlibabaCloud.OpenApiClient.Models
{
    public class Config
    {
        public string AccessKeyId { get; set; }
        public string AccessKeySecret { get; set; }
        public string Endpoint { get; set; }
        public string Protocol { get; set; }
        public string RegionId { get; set; }
    }
}

namespace AlibabaCloud.OpenApiClient
{
    /// <summary>
    /// Base of the product clients: sends a request to the local endpoint and reads its JSON answer.
    /// </summary>
    public class Client
    {
        public const string ServiceUrlSetting = "ALIBABACLOUD_SERVICE_URL";
        public const string DefaultServiceUrl = "http://127.0.0.1:18085/";

        protected Models.Config _config;

        public Client(Models.Config config)
        {
            _config = config;
        }

        protected static string ServiceUrl
        {
            get
            {
                string url = Environment.GetEnvironmentVariable(ServiceUrlSetting);
                return string.IsNullOrEmpty(url) ? DefaultServiceUrl : url;
            }
        }

        /// <summary>
        /// Posts the content to path under the service url. An answer whose status is not a success
        /// throws TeaException with the code and message of its body, as the platform's errors do.
        /// </summary>
        protected T Post<T>(string path, HttpContent content)
        {
            using (HttpClient http = new HttpClient())
            {
                HttpResponseMessage response = http.PostAsync(ServiceUrl.TrimEnd('/') + "/" + path, content).GetAwaiter().GetResult();
                string text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                JsonSerializerOptions options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
                if (!response.IsSuccessStatusCode)
                {
                    ErrorBody error = null;
                    try { error = JsonSerializer.Deserialize<ErrorBody>(text, options); } catch (JsonException) { }
                    throw new TeaException(new Dictionary<string, object>
                    {
                        { "code", error?.Code ?? ((int)response.StatusCode).ToString() },
                        { "message", error?.Message ?? text }
                    });
                }
                return JsonSerializer.Deserialize<T>(text, options);
            }
        }

        private class ErrorBody
        {
            public string Code { get; set; }
            public string Message { get; set; }
        }
    }
}
