/*
 * Sends template SMS through the SmsMultiSender and SmsSingleSender classes behind the ISmsSender
 * interface. Both send methods convert key and tmplId to integers, flatten the template parameter
 * hash into a positional list with HashToList and always use the country code "86". A zero result
 * becomes a success message carrying errmsg and ext; any other result becomes an error with
 * errmsg. SmsSingleSenderResult holds the fields of a single-send reply.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.plugin.sms;
using System;
using System.Collections.Generic;

namespace com.jalvanix.ixritec.pluginImpl.sms
{
    public class TenSms : ISmsSender
    {
        public ZmReturnMsg SendMutiSms(string key, string secret, string sign, string tmplId
            , ZmStringList phoneNumbers, ZmHash templParams)
        {
            List<string> tmplParams = HashToList(templParams);
            // Convert.ToInt32 throws on text that is not an integer, so a non-numeric key or
            // template id fails before anything is sent.
            SmsMultiSender msSender = new SmsMultiSender(Convert.ToInt32(key), secret);
            SmsMultiSenderResult rsp = msSender.SendWithParam("86"
                , phoneNumbers
                , Convert.ToInt32(tmplId), tmplParams, sign, "", "");        // 签名参数未提供或者为空时，会使用默认签名发送短信
            if (rsp.result == 0)
            {
                return ZmReturnMsg.OkMsgOther(rsp.errmsg, rsp.ext);
            }
            else
            {
                return ZmReturnMsg.ErrorMsg(rsp.errmsg);
            }
        }

        public ZmReturnMsg SendSingleSms(string key, string secret, string sign, string tmplId, string phoneNumber, ZmHash templParams)
        {
            List<string> tmplParams = HashToList(templParams);
            SmsSingleSender msSender = new SmsSingleSender(Convert.ToInt32(key), secret);
            SmsSingleSenderResult rsp = msSender.SendWithParam("86"
                , phoneNumber
                , Convert.ToInt32(tmplId), tmplParams, sign, "", "");        // 签名参数未提供或者为空时，会使用默认签名发送短信
            if (rsp.result == 0)
            {
                return ZmReturnMsg.OkMsgOther(rsp.errmsg, rsp.ext);
            }
            else
            {
                return ZmReturnMsg.ErrorMsg(rsp.errmsg);
            }

        }

        /// <summary>
        /// Template parameters are positional, so values are taken in whatever order the hash
        /// enumerates its keys, and the key names are dropped. For example, a hash holding two
        /// entries yields a two-item list of their values only.
        /// </summary>
        private List<string> HashToList(ZmHash templParams)
        {
            List<string> re = new List<string>();
            foreach (string key in templParams.Keys)
            {
                re.Add(templParams.GetStringValue(key));
            }
            return re;
        }
    }
    /// <summary>
    /// 普通单发短信 API 应答(application/json):
    /// </summary>
    class SmsSingleSenderResult
    {
        /** 0表示成功，非0表示失败 */
        public int result { set; get; }
        /** result非0时的错误描述 */
        public string errmsg { set; get; }
        /** sms_ext，即用户扩展码 */
        public string ext { set; get; }
        /** 本次发送标识 */
        public string sid { set; get; }
        /** 短信计费的条数 */
        public int fee { set; get; }

        /// <summary>
        /// Puts the type name and then each field on its own line, each labelled with its name.
        /// </summary>
        public override string ToString()
        {
            return string.Format("SmsSingleSenderResult\nresult {0}\nerrMsg {1}\next {2}\nsid {3}\nfee {4}",
                result, errmsg, ext, sid, fee);
        }
    }
}
