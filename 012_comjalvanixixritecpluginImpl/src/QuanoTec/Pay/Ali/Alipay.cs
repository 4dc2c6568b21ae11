using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Core2;
using Microsoft.AspNetCore.Http;

namespace QuanoTec.Pay.Ali
{
    /// <summary>
    /// 支付宝支付: the order goes to the payment gateway as a form signed with RSA2 (page pay, or wap
    /// pay on a mobile device); a payment counts only when its notice carries the provider's valid
    /// signature. The gateway is the one the setting ALIPAY_GATEWAY_URL names, 127.0.0.1 when unset.
    /// </summary>
    public class Alipay : PayModel
    {
        public const string GatewaySetting = "ALIPAY_GATEWAY_URL";
        public const string DefaultGateway = "http://127.0.0.1:18088/gateway.do";

        public AlipayConfig AlipayCfg { set; get; }

        public override void Pay(Dictionary<string, object> result, HttpResponse response)
        {
            bool wap = Device == ResourceKeys.DeviceMobileBrowser() || Device == ResourceKeys.DeviceWxBrowser();
            SortedDictionary<string, string> values = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                { "app_id", AlipayCfg.Partner },
                { "method", wap ? "alipay.trade.wap.pay" : "alipay.trade.page.pay" },
                { "format", "JSON" },
                { "charset", "utf-8" },
                { "sign_type", "RSA2" },
                { "timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                { "version", "1.0" },
                { "notify_url", AlipayCfg.NotifyUrl },
                { "return_url", AlipayCfg.ReturnUrl },
                { "biz_content", JsonSerializer.Serialize(new Dictionary<string, string>
                    {
                        { "out_trade_no", OrderID },
                        { "total_amount", TotalFee.ToString("0.00", CultureInfo.InvariantCulture) },
                        { "subject", ProductName },
                        { "product_code", wap ? "QUICK_WAP_WAY" : "FAST_INSTANT_TRADE_PAY" }
                    }) }
            };
            using (RSA rsa = RSA.Create())
            {
                rsa.ImportPkcs8PrivateKey(Convert.FromBase64String(AlipayCfg.Key), out _);
                values["sign"] = Convert.ToBase64String(rsa.SignData(Encoding.UTF8.GetBytes(SignContent(values)), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            }
            string gateway = Environment.GetEnvironmentVariable(GatewaySetting);
            if (string.IsNullOrEmpty(gateway))
            {
                gateway = DefaultGateway;
            }
            // 自动提交的表单
            StringBuilder html = new StringBuilder("<form id='alipaysubmit' method='post' action='").Append(WebUtility.HtmlEncode(gateway)).Append("'>");
            foreach (KeyValuePair<string, string> pair in values)
            {
                html.Append("<input type='hidden' name='").Append(pair.Key).Append("' value='").Append(WebUtility.HtmlEncode(pair.Value)).Append("'/>");
            }
            html.Append("</form><script>document.forms['alipaysubmit'].submit();</script>");
            result["trade_no"] = OrderID;
            result["pay_url"] = gateway;
            response.ContentType = "text/html; charset=utf-8";
            response.WriteAsync(html.ToString()).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The browser's return (isSynch) counts when signed by the provider; a notice counts when
        /// signed and its trade_status is TRADE_SUCCESS or TRADE_FINISHED.
        /// </summary>
        public override bool notifyCheck(bool isSynch, Dictionary<string, object> data, Dictionary<string, object> result)
        {
            Dictionary<string, string> values = RequestParams();
            values.TryGetValue("out_trade_no", out string tradeNo);
            values.TryGetValue("total_amount", out string amount);
            values.TryGetValue("trade_status", out string status);
            data["trade_no"] = tradeNo;
            data["trade_amount"] = amount;
            result["trade_status"] = status;
            if (!Verify(values))
            {
                result["message"] = "sign error";
                return false;
            }
            return isSynch || status == "TRADE_SUCCESS" || status == "TRADE_FINISHED";
        }

        protected override string GetCompleteUrl()
        {
            return AlipayCfg.CompleteUrl;
        }

        private bool Verify(Dictionary<string, string> values)
        {
            if (!values.TryGetValue("sign", out string sign) || string.IsNullOrEmpty(AlipayCfg.AlipayPublicKey))
            {
                return false;
            }
            SortedDictionary<string, string> signed = new SortedDictionary<string, string>(
                values.Where(p => p.Key != "sign" && p.Key != "sign_type").ToDictionary(p => p.Key, p => p.Value), StringComparer.Ordinal);
            using (RSA rsa = RSA.Create())
            {
                rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(AlipayCfg.AlipayPublicKey), out _);
                return rsa.VerifyData(Encoding.UTF8.GetBytes(SignContent(signed)), Convert.FromBase64String(sign), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
        }

        /// <summary>
        /// 待签名字符串: the non-empty values as key=value joined by &amp; in key order.
        /// </summary>
        private static string SignContent(SortedDictionary<string, string> values)
        {
            return string.Join("&", values.Where(p => !string.IsNullOrEmpty(p.Value)).Select(p => p.Key + "=" + p.Value));
        }
    }
}
