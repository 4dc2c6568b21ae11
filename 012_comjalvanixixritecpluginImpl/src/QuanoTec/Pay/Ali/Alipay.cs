// Stand-in for the Alipay provider (QuanoTec.Pay.Ali.Alipay), a billing service that is not rebuilt here:
// an order answers as PayModel's, unpaid.
namespace QuanoTec.Pay.Ali
{
    public class Alipay : PayModel
    {
        public AlipayConfig AlipayCfg { set; get; }
    }
}
