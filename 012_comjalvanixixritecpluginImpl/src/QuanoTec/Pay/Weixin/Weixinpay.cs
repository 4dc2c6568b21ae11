// Stand-in for the WeChat Pay provider (QuanoTec.Pay.Weixin.Weixinpay), a billing service that is not rebuilt
// here: an order answers as PayModel's, unpaid.
namespace QuanoTec.Pay.Weixin
{
    public class Weixinpay : PayModel
    {
        public WeixinpayConfig WeixinpayCfg { set; get; }

        /// <summary>
        /// 登录code
        /// </summary>
        public string Code { set; get; }
    }
}
