/*
 * SMS contract. Credentials, signature and template id are passed on every call, sending to one
 * number or to a ZmStringList.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace com.jalvanix.ixritec.plugin.sms
{
    public interface ISmsSender
    {
        public ZmReturnMsg SendSingleSms(string key , string secret , string sign, string tmplId , string phoneNumber ,ZmHash templParams) ;
        public ZmReturnMsg SendMutiSms(string key , string secret , string sign, string tmplId , ZmStringList phoneNumbers ,ZmHash templParams) ;


    }
}
