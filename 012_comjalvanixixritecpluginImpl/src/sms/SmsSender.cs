// Stands in for the Tencent Cloud SMS SDK classes SmsSingleSender, SmsMultiSender and SmsMultiSenderResult (not served).
// They stand here, in TenSms's namespace, because TenSms calls them without a using and keeps the SDK's
// SmsSingleSenderResult beside itself. Requests go as JSON to the local endpoint that the setting TENCENT_SMS_URL
// names (http://127.0.0.1:18086/ when unset), never to the provider's host.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace com.jalvanix.ixritec.pluginImpl.sms
{
    /// <summary>
    /// Signs and posts a send request; an answer whose status is not a success throws HttpRequestException.
    /// </summary>
    abstract class SmsSenderBase
    {
        public const string ServiceUrlSetting = "TENCENT_SMS_URL";
        public const string DefaultServiceUrl = "http://127.0.0.1:18086/";

        protected int appid;
        protected string appkey;

        protected SmsSenderBase(int appid, string appkey)
        {
            this.appid = appid;
            this.appkey = appkey;
        }

        protected T Post<T>(string path, IEnumerable<string> mobiles, Dictionary<string, object> body)
        {
            string url = Environment.GetEnvironmentVariable(ServiceUrlSetting);
            if (string.IsNullOrEmpty(url))
            {
                url = DefaultServiceUrl;
            }
            long random = Random.Shared.Next(100000, 999999);
            long time = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            string sigText = "appkey=" + appkey + "&random=" + random + "&time=" + time + "&mobile=" + string.Join(",", mobiles);
            body["sig"] = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(sigText))).ToLower();
            body["time"] = time;
            using (HttpClient http = new HttpClient())
            {
                HttpResponseMessage response = http.PostAsync(url.TrimEnd('/') + "/" + path + "?sdkappid=" + appid + "&random=" + random,
                    new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json")).GetAwaiter().GetResult();
                response.EnsureSuccessStatusCode();
                return JsonSerializer.Deserialize<T>(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
            }
        }
    }

    /// <summary>
    /// 单发短信
    /// </summary>
    class SmsSingleSender : SmsSenderBase
    {
        public SmsSingleSender(int appid, string appkey) : base(appid, appkey)
        {
        }

        public SmsSingleSenderResult SendWithParam(string nationCode, string phoneNumber, int templId, List<string> templParams, string sign, string extend, string ext)
        {
            return Post<SmsSingleSenderResult>("v5/tlssmssvr/sendsms", new[] { phoneNumber }, new Dictionary<string, object>
            {
                { "tel", new Dictionary<string, string> { { "nationcode", nationCode }, { "mobile", phoneNumber } } },
                { "sign", sign },
                { "tpl_id", templId },
                { "params", templParams },
                { "extend", extend },
                { "ext", ext }
            });
        }
    }

    /// <summary>
    /// 群发短信：所有号码用同一国家码、模板和参数
    /// </summary>
    class SmsMultiSender : SmsSenderBase
    {
        public SmsMultiSender(int appid, string appkey) : base(appid, appkey)
        {
        }

        public SmsMultiSenderResult SendWithParam(string nationCode, List<string> phoneNumbers, int templId, List<string> templParams, string sign, string extend, string ext)
        {
            List<Dictionary<string, string>> tel = new List<Dictionary<string, string>>();
            foreach (string phoneNumber in phoneNumbers)
            {
                tel.Add(new Dictionary<string, string> { { "nationcode", nationCode }, { "mobile", phoneNumber } });
            }
            return Post<SmsMultiSenderResult>("v5/tlssmssvr/sendmultisms2", phoneNumbers, new Dictionary<string, object>
            {
                { "tel", tel },
                { "sign", sign },
                { "tpl_id", templId },
                { "params", templParams },
                { "extend", extend },
                { "ext", ext }
            });
        }
    }

    /// <summary>
    /// 群发短信 API 应答(application/json)
    /// </summary>
    class SmsMultiSenderResult
    {
        /** 0表示成功，非0表示失败 */
        public int result { set; get; }
        /** result非0时的错误描述 */
        public string errmsg { set; get; }
        /** 用户扩展码 */
        public string ext { set; get; }
    }
}
