using System;
using System.Collections.Generic;
using Core2;
using Microsoft.AspNetCore.Http;
using WxPayAPI;

namespace QuanoTec.Pay.Weixin
{
    /// <summary>
    /// 微信支付: places the order by the unified order call (JSAPI with the payer's openid when a
    /// code is given, MWEB on a mobile browser, NATIVE otherwise) and counts a payment only when the
    /// order query answers trade_state SUCCESS.
    /// </summary>
    public class Weixinpay : PayModel
    {
        public WeixinpayConfig WeixinpayCfg { set; get; }

        /// <summary>
        /// 登录code, exchanged for the payer's openid
        /// </summary>
        public string Code { set; get; }

        private bool IsXcx
        {
            get { return Device == ResourceKeys.DeviceWxXcx(); }
        }

        public override void Pay(Dictionary<string, object> result, HttpResponse response)
        {
            string appId = IsXcx ? WeixinpayCfg.XcxAppId : WeixinpayCfg.AppId;
            string tradeType = !string.IsNullOrEmpty(Code) ? "JSAPI" : Device == ResourceKeys.DeviceMobileBrowser() ? "MWEB" : "NATIVE";
            WxPayData data = new WxPayData();
            data.SetValue("appid", appId);
            data.SetValue("mch_id", WeixinpayCfg.Partner);
            data.SetValue("nonce_str", Guid.NewGuid().ToString("N"));
            data.SetValue("body", ProductName);
            data.SetValue("out_trade_no", OrderID);
            // 金额单位为分
            data.SetValue("total_fee", (int)Math.Round(TotalFee * 100));
            data.SetValue("spbill_create_ip", Httpcontext?.Connection.RemoteIpAddress?.ToString() ?? "127.0.0.1");
            data.SetValue("notify_url", WeixinpayCfg.NotifyUrl);
            data.SetValue("trade_type", tradeType);
            result["trade_no"] = OrderID;
            if (tradeType == "JSAPI")
            {
                Dictionary<string, object> session = new Dictionary<string, object>();
                WxPayApi.Code2Session(Code, new Dictionary<string, object>
                {
                    { "appid", appId },
                    { "secret", IsXcx ? WeixinpayCfg.XcxAppSecurity : WeixinpayCfg.AppSecurity }
                }, session);
                if (!session.TryGetValue("openid", out object openid))
                {
                    result["trade_status"] = "FAIL";
                    result["message"] = Convert.ToString(session.GetValueOrDefault("errmsg"));
                    return;
                }
                data.SetValue("openid", openid);
            }
            data.SetValue("sign", data.MakeSign(WeixinpayCfg.Key));
            WxPayData answer = WxPayApi.UnifiedOrder(data);
            if (Convert.ToString(answer.GetValue("return_code")) != "SUCCESS" || Convert.ToString(answer.GetValue("result_code")) != "SUCCESS")
            {
                result["trade_status"] = "FAIL";
                result["message"] = Convert.ToString(answer.GetValue("err_code_des") ?? answer.GetValue("return_msg"));
                return;
            }
            result["trade_status"] = "NOTPAY";
            if (tradeType == "JSAPI")
            {
                // 前端调起支付所需参数
                WxPayData jsapi = new WxPayData();
                jsapi.SetValue("appId", appId);
                jsapi.SetValue("timeStamp", DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString());
                jsapi.SetValue("nonceStr", Guid.NewGuid().ToString("N"));
                jsapi.SetValue("package", "prepay_id=" + answer.GetValue("prepay_id"));
                jsapi.SetValue("signType", "MD5");
                jsapi.SetValue("paySign", jsapi.MakeSign(WeixinpayCfg.Key));
                result["jsapi"] = jsapi.ToUrl();
            }
            else if (tradeType == "MWEB")
            {
                response.Redirect(answer.GetValue("mweb_url") + "&redirect_url=" + Uri.EscapeDataString(WeixinpayCfg.ReturnUrl));
            }
            else
            {
                result["code_url"] = answer.GetValue("code_url");
            }
        }

        /// <summary>
        /// A notice must carry a valid signature; then, as for a browser's return, the order is
        /// queried and counts as paid only with trade_state SUCCESS.
        /// </summary>
        public override bool notifyCheck(bool isSynch, Dictionary<string, object> data, Dictionary<string, object> result)
        {
            WxPayData query = new WxPayData();
            if (isSynch)
            {
                RequestParams().TryGetValue("trade_no", out string tradeNo);
                query.SetValue("out_trade_no", tradeNo ?? "");
            }
            else
            {
                WxPayData notify = new WxPayData();
                notify.FromXml(OnlinePayHelper.ReadBody(Httpcontext.Request));
                if (!notify.CheckSign(WeixinpayCfg.Key))
                {
                    result["message"] = "sign error";
                    return false;
                }
                query.SetValue("out_trade_no", Convert.ToString(notify.GetValue("out_trade_no")) ?? "");
                data["trade_amount"] = Convert.ToDecimal(notify.GetValue("total_fee") ?? "0") / 100;
            }
            query.SetValue("appid", IsXcx ? WeixinpayCfg.XcxAppId : WeixinpayCfg.AppId);
            query.SetValue("mch_id", WeixinpayCfg.Partner);
            query.SetValue("nonce_str", Guid.NewGuid().ToString("N"));
            query.SetValue("sign", query.MakeSign(WeixinpayCfg.Key));
            WxPayData answer = WxPayApi.OrderQuery(query);
            string state = Convert.ToString(answer.GetValue("trade_state"));
            data["trade_no"] = query.GetValue("out_trade_no");
            result["trade_status"] = state;
            return state == "SUCCESS";
        }

        protected override string GetCompleteUrl()
        {
            return WeixinpayCfg.CompleteUrl;
        }

        protected override string NotifyAnswer(bool notifyResult)
        {
            WxPayData answer = new WxPayData();
            answer.SetValue("return_code", notifyResult ? "SUCCESS" : "FAIL");
            answer.SetValue("return_msg", notifyResult ? "OK" : "FAIL");
            return answer.ToXml();
        }
    }
}
