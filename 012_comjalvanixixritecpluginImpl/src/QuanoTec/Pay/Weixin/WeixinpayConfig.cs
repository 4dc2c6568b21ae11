namespace QuanoTec.Pay.Weixin
{
    /// <summary>
    /// 微信支付配置: Partner is the merchant id and Key the merchant's signing key; AppId/AppSecurity
    /// belong to the official account, XcxAppId/XcxAppSecurity to the mini program.
    /// </summary>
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
