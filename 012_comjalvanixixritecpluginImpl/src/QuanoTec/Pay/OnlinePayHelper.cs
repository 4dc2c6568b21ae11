// Stand-in for the payment helper (QuanoTec.Pay.OnlinePayHelper) of the billing service: the request line
// ZmOnlinePay logs before a payment check.
using Microsoft.AspNetCore.Http;

namespace QuanoTec.Pay
{
    public class OnlinePayHelper
    {
        public static string WriteRequest(HttpRequest request)
        {
            return request.Method + " " + request.Path + request.QueryString;
        }
    }
}
