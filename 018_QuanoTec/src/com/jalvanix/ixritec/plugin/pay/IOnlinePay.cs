/*
 * Payment plugin contract. setConfig takes settings as a ZmHash. The notify, order and redirect
 * calls take the active request, and the AES and session helpers work on strings and return either
 * text or a ZmHash.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace com.jalvanix.ixritec.plugin.pay
{
    public interface IOnlinePay
    {
        public void setConfig(ZmHash config);
        public void notifyReturn(ZmActiveRequest ZmRequest, string onlinePayMethod, bool isSynch, ZmHash data, ZmHash result, bool notifyResult);
        public bool notifyCheck(ZmActiveRequest ZmRequest, string onlinePayMethod, bool isSynch, ZmHash data, ZmHash result);
        public void uniOrder(ZmActiveRequest ZmRequest, string onlinePayMethod, string device, ZmHash data, ZmHash result);
        public void wxRedirectCode(ZmActiveRequest ZmRequest);
        public string AesDecrypt(string encryptedDataStr, string key ,string iv);
        public ZmHash AesDecryptHash(string encryptedDataStr, string key ,string iv);
        public ZmHash Code2Session(string code);
    }
}
