/*
 * Adapts the plugin's online-payment interface to concrete providers: a method code of "1" selects
 * Alipay, "2" selects Weixinpay and any other value selects TestPay, each built from settings read
 * out of the Config hash. uniOrder builds a fresh provider for an order and hands it the raw
 * response to produce the payment output. notifyCheck builds a provider bound to the current
 * HttpContext and stores it in Pay, which notifyReturn then reuses, so notifyReturn needs an
 * earlier notifyCheck on the same instance. setConfig must run before any method that reads
 * Config. The remaining public members wrap WeChat helpers for the OAuth code redirect, AES
 * decryption of encrypted user data and exchanging a login code for session data.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.plugin.pay;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using QuanoTec.Pay;
using Microsoft.AspNetCore.Http;
using WxPayAPI;
using QuanoTec.Pay.Ali;
using QuanoTec.Pay.Weixin;
using QuanoTec.Pay.TestPay;
using System.Data.Common;

namespace com.jalvanix.ixritec.pluginImpl.pay
{
    public class ZmOnlinePay : IOnlinePay
    {
        /// <summary>
        /// 微信小程序相关配置内容
        /// </summary>
        public ZmHash Config { set; get; }

        /// <summary>
        /// 支付接口分发
        /// </summary>
        public PayModel Pay { set; get; }


        public void setConfig(ZmHash config)
        {
            // Stored as-is; both config extractors, the TestPay branches, wxRedirectCode and
            // Code2Session all read from this hash, so it must be set before any of them runs.
            Config = config;
        }

        /// <summary>
        /// 支付通知返回处理/当前显示页面处理
        /// </summary>
        /// <param name="isSynch">重定向/非首次请求获取订单号等订单信息是否成功</param>
        /// <param name="onlinePayMethod">1 :支付宝支付 2:微信支付</param>
        /// <param name="data">本次订单查询参数</param>
        /// <param name="result">订单查询反馈结果</param>
        public void notifyReturn(ZmActiveRequest ZmRequest, string onlinePayMethod, bool isSynch, ZmHash data, ZmHash result, bool notifyResult)
        {
            Dictionary<string, Object> _data = data;
            Dictionary<string, Object> _result = result;
            // Delegates to whichever provider notifyCheck last stored in Pay; ZmRequest and
            // onlinePayMethod are ignored here, so the provider choice comes entirely from that
            // earlier call.
            this.Pay.notifyReturn(isSynch, _data, _result, notifyResult);
        }

        /// <summary>
        /// 支付通知检查
        /// </summary>
        /// <param name="isSynch">重定向/非首次请求获取订单号等订单信息是否成功</param>
        /// <param name="onlinePayMethod">1 :支付宝支付 2:微信支付</param>
        /// <param name="data">本次订单查询参数</param>
        /// <param name="result">订单查询反馈结果</param>
        /// <returns></returns>
        public bool notifyCheck(ZmActiveRequest ZmRequest, string onlinePayMethod, bool isSynch, ZmHash data, ZmHash result)
        {
            Dictionary<string, Object> _data = data;
            Dictionary<string, Object> _result = result;
            // Both the raw context and the raw request must be ASP.NET Core objects. If either
            // cast yields null, the method throws from the else branch instead of returning false,
            // because that check sits outside the try.
            HttpContext obj = ZmRequest.GetRawContext() as HttpContext;
            HttpRequest requestobj = ZmRequest.GetRawRequest() as HttpRequest;
            if (obj != null && requestobj != null)
            {
                // The incoming notification is written to the log in full before any verification
                // takes place, so even requests that later fail the check are recorded.
                string requestWriteTxt = OnlinePayHelper.WriteRequest(requestobj);
                LogHelper.WriteLog("notifyCheck", new Exception("notifyCheck:" + requestWriteTxt), new string[0]);
                try
                {
                    // Each branch replaces Pay with a new provider bound to this request's
                    // HttpContext, so the instance that notifyReturn later uses matches the method
                    // of the latest check.
                    switch (onlinePayMethod)
                    {
                        case "1":
                            Pay = new Alipay
                            {
                                AlipayCfg = Config2AlipayCfg(),
                                Httpcontext = obj
                            };

                            return this.Pay.notifyCheck(isSynch, _data, _result);
                        case "2":
                            Pay = new Weixinpay
                            {
                                WeixinpayCfg = Config2WeixinpayCfg(),
                                Httpcontext = obj
                            };

                            return this.Pay.notifyCheck(isSynch, _data, _result);
                        default:
                            Pay = new TestPay()
                            {
                                BaseUrl = Config.GetStringValue("ReturnUrl"),
                                CompleteUrl = Config.GetStringValue("CompleteUrl"),
                                Httpcontext = obj
                            };
                            return this.Pay.notifyCheck(isSynch, _data, _result);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception raised while building the provider or verifying the
                    // notification is logged and reported as a failed check rather than rethrown.
                    LogHelper.WriteLog("notifyCheck", ex, new string[0]);
                    return false;
                }
            }
            else
            {
                throw new Exception("需要在浏览器上进行该操作！");
            }
        }

        /// <summary>
        /// 除微信小程序外的其他支付
        /// </summary>
        /// <param name="ZmRequest"></param>
        /// <param name="onlinePayMethod"></param>
        /// <param name="data"></param>
        /// <param name="result"></param>
        public void uniOrder(ZmActiveRequest ZmRequest, string onlinePayMethod, string device, ZmHash data, ZmHash result)
        {
            // trade_no, trade_text and trade_amount feed every provider; code is passed only to
            // Weixinpay.
            string tradeNo = data.GetStringValue("trade_no");
            string tradeText = data.GetStringValue("trade_text");
            Decimal tradeAmount = data.GetDecimalValue("trade_amount");
            string code = data.GetStringValue("code");
            Dictionary<string, object> _result = result; ;
            // 订单ID
            string orderIdSuffix = "";
            // Unlike in notifyCheck, the provider built here is local and never stored in Pay, so
            // placing an order does not change what notifyReturn will use.
            PayModel payInstance;
            switch (onlinePayMethod)
            {
                case "1":
                    payInstance = new Alipay
                    {
                        OrderID = orderIdSuffix + tradeNo,
                        ProductName = tradeText,
                        AlipayCfg = Config2AlipayCfg(),
                        TotalFee = tradeAmount
                    };
                    break;
                case "2":
                    payInstance = new Weixinpay
                    {
                        OrderID = orderIdSuffix + tradeNo,
                        ProductName = tradeText,
                        WeixinpayCfg = Config2WeixinpayCfg(),
                        TotalFee = tradeAmount,
                        Code = code
                    };
                    break;
                default:
                    payInstance = new TestPay()
                    {
                        OrderID = orderIdSuffix + tradeNo,
                        ProductName = tradeText,
                        BaseUrl = Config.GetStringValue("ReturnUrl"),
                        CompleteUrl = Config.GetStringValue("CompleteUrl"),
                        TotalFee = tradeAmount
                    };
                    break;
            }
            // Device is set after the switch because it belongs to the shared PayModel type and
            // applies to all three providers.
            payInstance.Device = device;
            // The provider is built before the response check, so when there is no ASP.NET Core
            // response an exception is thrown and the configured instance is simply dropped;
            // otherwise Pay receives both the result dictionary and the response.
            HttpResponse obj = ZmRequest.GetRawResponse() as HttpResponse;
            if (obj != null)
            {
                payInstance.Pay(_result, obj);
            }
            else
            {
                throw new Exception("需要在浏览器上进行该操作！");
            }
        }

        /// <summary>
        /// 微信配置提取
        /// </summary>
        /// <returns></returns>
        private WeixinpayConfig Config2WeixinpayCfg()
        {
            // Each field is read from Config under a key of the same name, including the
            // XcxAppId/XcxAppSecurity pair, which only this provider takes.
            return new WeixinpayConfig
            {
                Partner = Config.GetStringValue("Partner"),
                Key = Config.GetStringValue("Key"),
                AppId = Config.GetStringValue("AppId"),
                AppSecurity = Config.GetStringValue("AppSecurity"),
                NotifyUrl = Config.GetStringValue("NotifyUrl"),
                ReturnUrl = Config.GetStringValue("ReturnUrl"),
                XcxAppId = Config.GetStringValue("XcxAppId"),
                XcxAppSecurity = Config.GetStringValue("XcxAppSecurity"),
                CompleteUrl = Config.GetStringValue("CompleteUrl")
            };
        }

        /// <summary>
        /// 支付宝配置提取
        /// </summary>
        /// <returns></returns>
        private AlipayConfig Config2AlipayCfg()
        {
            // Reads the same keys as the Weixinpay config, so one Config hash serves both
            // providers. The "AppSecurity" entry is used here as AlipayPublicKey.
            return new AlipayConfig
            {
                Partner = Config.GetStringValue("Partner"),
                Key = Config.GetStringValue("Key"),
                AlipayPublicKey = Config.GetStringValue("AppSecurity"),
                NotifyUrl = Config.GetStringValue("NotifyUrl"),
                ReturnUrl = Config.GetStringValue("ReturnUrl"),
                CompleteUrl = Config.GetStringValue("CompleteUrl")
            };
        }

        /// <summary>
        /// 获取微信触发网址
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public string GetAbsoluteUri(HttpRequest request)
        {
            // Joins scheme, "://", host, path base, path and query string in that order; ASP.NET
            // Core's QueryString already carries its leading "?" when it is non-empty, so none is
            // added.
            return new StringBuilder()
                .Append(request.Scheme)
                .Append("://")
                .Append(request.Host)
                .Append(request.PathBase)
                .Append(request.Path)
                .Append(request.QueryString)
                .ToString();
        }
        /// <summary>
        /// 触发微信重定向
        /// </summary>
        /// <param name="ZmRequest"></param>
        public void wxRedirectCode(ZmActiveRequest ZmRequest)
        {
            // The current path and query are URL-encoded so that they travel as a single
            // redirect_uri parameter. response_type "code" with scope "snsapi_base" asks for an
            // authorization code that the browser brings back to that address.
            string redirect_uri = System.Web.HttpUtility.UrlEncode(ZmRequest.getRequestPathAndQuery());
            WxPayData data = new WxPayData();
            data.SetValue("appid", Config.GetStringValue("appid"));
            data.SetValue("redirect_uri", redirect_uri);
            data.SetValue("response_type", "code");
            data.SetValue("scope", "snsapi_base");
            data.SetValue("state", "STATE#wechat_redirect");
            string url = "https://open.weixin.qq.com/connect/oauth2/authorize?" + data.ToUrl();
            Log.Debug(GetType().ToString(), "Will Redirect to URL : " + url);
            // The full URL is logged, then passed to the request wrapper, which redirects the
            // browser.
            ZmRequest.WebRedirect(url);
        }

        /// <summary>
        /// 小程序/公众号偏好设置信息核对
        /// </summary>
        /// <param name="encryptedDataStr"></param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        public string AesDecrypt(string encryptedDataStr, string key, string iv)
        {
            return WxPayApi.AES_decrypt(encryptedDataStr, key, iv);
        }

        ///<summary>
        /// 小程序/公众号偏好设置信息核对
        /// </summary>
        /// <param name="encryptedDataStr"></param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        public ZmHash AesDecryptHash(string encryptedDataStr, string key, string iv)
        {
            Log.Info(GetType().ToString(), "encryptedDataStr:" + encryptedDataStr + " iv:" + iv);
            // Decrypts with the same WxPayApi.AES_decrypt call as AesDecrypt, then parses the
            // resulting JSON text into a ZmHash. The encrypted input and iv are logged first; the
            // key is not.
            return JsonHelper.JsonToHash(WxPayApi.AES_decrypt(encryptedDataStr, key, iv));
        }

        /// <summary>
        /// 查询Code返回的SessionKey等信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public ZmHash Code2Session(string code)
        {
            // An empty hash is handed to WxPayApi.Code2Session along with Config, and that same
            // instance is returned afterwards, so its contents are whatever that call put into it.
            ZmHash result = new ZmHash();
            WxPayApi.Code2Session(code, Config, result);
            return result;
        }
    }
}
