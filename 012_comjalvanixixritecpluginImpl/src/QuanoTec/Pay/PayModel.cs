using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;

namespace QuanoTec.Pay
{
    /// <summary>
    /// 支付接口: one order (id, name, amount, device) and its provider's way of paying and of checking
    /// a payment. The checks fill data with trade_no and trade_amount, and result with trade_status
    /// and, on failure, message.
    /// </summary>
    public abstract class PayModel
    {
        public string OrderID { set; get; }
        public string ProductName { set; get; }
        public decimal TotalFee { set; get; }
        public string Device { set; get; }
        public HttpContext Httpcontext { set; get; }

        /// <summary>
        /// 下单: sends the browser on to pay, or puts what it needs for paying into result.
        /// </summary>
        public abstract void Pay(Dictionary<string, object> result, HttpResponse response);

        /// <summary>
        /// 支付通知检查: true only when the order is confirmed paid.
        /// </summary>
        public abstract bool notifyCheck(bool isSynch, Dictionary<string, object> data, Dictionary<string, object> result);

        /// <summary>
        /// The page the browser goes to once a payment has been checked.
        /// </summary>
        protected abstract string GetCompleteUrl();

        /// <summary>
        /// 支付通知返回: a browser coming back (isSynch) goes on to the complete page with the order
        /// number and pay_result 1 or 0; a provider's notice is answered with NotifyAnswer.
        /// </summary>
        public virtual void notifyReturn(bool isSynch, Dictionary<string, object> data, Dictionary<string, object> result, bool notifyResult)
        {
            HttpResponse response = Httpcontext.Response;
            if (isSynch)
            {
                data.TryGetValue("trade_no", out object tradeNo);
                response.Redirect(AppendQuery(GetCompleteUrl(), "trade_no=" + Uri.EscapeDataString(Convert.ToString(tradeNo) ?? "")
                    + "&pay_result=" + (notifyResult ? "1" : "0")));
            }
            else
            {
                response.WriteAsync(NotifyAnswer(notifyResult)).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// The text a provider expects back from its payment notice.
        /// </summary>
        protected virtual string NotifyAnswer(bool notifyResult)
        {
            return notifyResult ? "success" : "fail";
        }

        /// <summary>
        /// The request's query values, then its form values where it posted a form.
        /// </summary>
        protected Dictionary<string, string> RequestParams()
        {
            HttpRequest request = Httpcontext.Request;
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (var pair in request.Query)
            {
                values[pair.Key] = pair.Value.ToString();
            }
            if (request.HasFormContentType)
            {
                foreach (var pair in request.ReadFormAsync().GetAwaiter().GetResult())
                {
                    values[pair.Key] = pair.Value.ToString();
                }
            }
            return values;
        }

        protected static string AppendQuery(string url, string query)
        {
            return url + (url.Contains('?') ? "&" : "?") + query;
        }
    }
}
