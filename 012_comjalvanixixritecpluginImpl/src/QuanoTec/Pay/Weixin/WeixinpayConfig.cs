// Stand-in for the WeChat Pay provider's settings (QuanoTec.Pay.Weixin.WeixinpayConfig): the entries ZmOnlinePay fills.
namespace QuanoTec.Pay.Weixin
{
    public class WeixinpayConfig
    {
        public string Partner { set; get; }
        public string Key { set; get; }
        public string AppId { set; get; }
        public string AppSecurity { set; get; }
        public string NotifyUrl { set; get; }
        public string ReturnUrl { set; get; }
        public string XcxAppId { set; get; }
        public string XcxAppSecurity { set; get; }
        public string CompleteUrl { set; get; }
    }
}
