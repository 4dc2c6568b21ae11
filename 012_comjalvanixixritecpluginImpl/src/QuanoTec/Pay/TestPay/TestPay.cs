using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.AspNetCore.Http;

namespace QuanoTec.Pay.TestPay
{
    /// <summary>
    /// 测试支付: no provider; an order is paid as soon as it is placed. The browser is sent to BaseUrl
    /// with the order number and amount, and the check confirms only an order this process placed,
    /// for the amount it was placed with.
    /// </summary>
    public class TestPay : PayModel
    {
        // 已下单的测试订单及金额
        private static readonly ConcurrentDictionary<string, decimal> placedOrders = new ConcurrentDictionary<string, decimal>();

        public string BaseUrl { set; get; }
        public string CompleteUrl { set; get; }

        public override void Pay(Dictionary<string, object> result, HttpResponse response)
        {
            placedOrders[OrderID] = TotalFee;
            string url = AppendQuery(BaseUrl, "trade_no=" + Uri.EscapeDataString(OrderID)
                + "&trade_amount=" + TotalFee.ToString(CultureInfo.InvariantCulture));
            result["trade_no"] = OrderID;
            result["trade_amount"] = TotalFee;
            result["pay_url"] = url;
            response.Redirect(url);
        }

        public override bool notifyCheck(bool isSynch, Dictionary<string, object> data, Dictionary<string, object> result)
        {
            Dictionary<string, string> values = RequestParams();
            values.TryGetValue("trade_no", out string tradeNo);
            values.TryGetValue("trade_amount", out string amountText);
            decimal amount = 0m;
            decimal asked = 0m;
            bool paid = tradeNo != null && placedOrders.TryGetValue(tradeNo, out amount)
                && decimal.TryParse(amountText, NumberStyles.Number, CultureInfo.InvariantCulture, out asked) && asked == amount;
            data["trade_no"] = tradeNo;
            data["trade_amount"] = paid ? amount : 0m;
            result["trade_status"] = paid ? "SUCCESS" : "NOTPAY";
            return paid;
        }

        protected override string GetCompleteUrl()
        {
            return CompleteUrl;
        }
    }
}
