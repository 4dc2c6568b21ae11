// Stand-in for the Alipay provider's settings (QuanoTec.Pay.Ali.AlipayConfig): the entries ZmOnlinePay fills.
namespace QuanoTec.Pay.Ali
{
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
