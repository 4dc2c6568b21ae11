// Stand-in for the payment providers' base class (QuanoTec.Pay.PayModel), a billing service that is not
// rebuilt here: it has only the members ZmOnlinePay calls, takes no order and answers every order unpaid.
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;

namespace QuanoTec.Pay
{
    public abstract class PayModel
    {
        public string OrderID { set; get; }
        public string ProductName { set; get; }
        public decimal TotalFee { set; get; }
        public string Device { set; get; }
        public HttpContext Httpcontext { set; get; }

        /// <summary>
        /// 下单: no provider takes the order.
        /// </summary>
        public virtual void Pay(Dictionary<string, object> result, HttpResponse response)
        {
        }

        /// <summary>
        /// 支付通知检查: the order is unpaid.
        /// </summary>
        public virtual bool notifyCheck(bool isSynch, Dictionary<string, object> data, Dictionary<string, object> result)
        {
            return false;
        }

        /// <summary>
        /// 支付通知返回: no provider waits for an answer.
        /// </summary>
        public virtual void notifyReturn(bool isSynch, Dictionary<string, object> data, Dictionary<string, object> result, bool notifyResult)
        {
        }
    }
}
