// Stand-in for the test payment method (QuanoTec.Pay.TestPay.TestPay), ZmOnlinePay's default provider of the
// billing service: an order answers as PayModel's, unpaid.
namespace QuanoTec.Pay.TestPay
{
    public class TestPay : PayModel
    {
        public string BaseUrl { set; get; }
        public string CompleteUrl { set; get; }
    }
}
