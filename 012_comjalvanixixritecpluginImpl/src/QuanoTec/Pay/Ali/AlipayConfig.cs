namespace QuanoTec.Pay.Ali
{
    /// <summary>
    /// 支付宝配置: Partner is the app id, Key the merchant's RSA private key and AlipayPublicKey the
    /// key the provider's answers are verified with (both Base64, without PEM lines).
    /// </summary>
    public class AlipayConfig
    {
        public string Partner { set; get; }
        public string Key { set; get; }
        public string AlipayPublicKey { set; get; }
        public string NotifyUrl { set; get; }
        public string ReturnUrl { set; get; }
        public string CompleteUrl { set; get; }
    }
}
