/*
 * Routes SMS sends to one of the ISmsSender implementations registered with HttpContextStatic. The
 * implementations are collected once, keyed by their runtime class name, and kept in a static
 * dictionary. A sender is chosen by case-insensitive match of the provider string against those
 * names. Each send method returns an error ZmReturnMsg naming the provider when no sender matches,
 * and otherwise forwards its arguments unchanged. SendSingleParamSms first builds a one-entry
 * template hash.
 */
using com.jalvanix.ixritec.plugin.sms;
using com.jalvanix.ixritec.appcom.common.framework;

namespace com.jalvanix.ixritec.appcom.common.util
{
    /// <summary>
    /// 获取短信发送器的实现类
    /// </summary>
    public class SmsSenderHelper
    {
        /// <summary>
        /// 所有短信发送器的实现类
        /// </summary>
        static System.Collections.Generic.Dictionary<string, ISmsSender> smsSenders;

        /// <summary>
        /// 所有短信发送器的实现类
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, ISmsSender> ISmsSenderList
        {
            get
            {
                // The dictionary is built on the first read and reused afterwards. Services
                // registered later are not picked up.
                if (smsSenders == null)
                {
                    System.Collections.Generic.Dictionary<string, ISmsSender> smsSenderList = new System.Collections.Generic.Dictionary<string, ISmsSender>();
                    var services = com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.GetServices(typeof(ISmsSender));
                    foreach (ISmsSender item in services)
                    {
                        // Keys are bare class names without namespace. Two implementations with
                        // the same class name make Dictionary.Add throw ArgumentException.
                        smsSenderList.Add(item.GetType().Name, item);
                    }
                    // The field is assigned only after the loop finishes, so a partly filled
                    // dictionary is never stored.
                    smsSenders = smsSenderList;
                }
                return smsSenders;
            }
        }


        /// <summary>
        /// 获取智能机短信发送器实现类,不区分大小写
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public static ISmsSender GetISmsSenderNoCase(string provider)
        {
            // provider must not be null, because ToLower is called on it directly.
            string provider_lower = provider.ToLower();
            foreach (string key in ISmsSenderList.Keys)
            {
                // For example, "ali_sdk_smssender" matches the key Ali_Sdk_SmsSender. If two keys
                // differ only by case, the first one enumerated wins.
                if (key.ToLower() == provider_lower)
                {
                    return ISmsSenderList[key];
                }
            }
            return null;
        }

        /// <summary>
        /// 发送单条短信(智能SMS)
        /// </summary>
        /// <param name="provider">驱动,如:Ali_Sdk_SmsSender</param>
        /// <param name="key">账号</param>
        /// <param name="secret">密钥</param>
        /// <param name="sign">短信签名</param>
        /// <param name="tmplId">短信模板</param>
        /// <param name="phoneNumber">单条电话号码</param>
        /// <param name="templParams">短信模板参数</param>
        /// <returns></returns>
        public static ZmReturnMsg SendSingleSms(string provider, string key, string secret, string sign, string tmplId, string phoneNumber, ZmHash templParams)
        {
            // An unknown provider is reported through the returned message rather than by
            // throwing.
            ISmsSender isms = GetISmsSenderNoCase(provider);
            if (isms == null)
            {
                return ZmReturnMsg.ErrorMsg("未找到处理提供商的短信发送器：" + provider);
            }
            // Key, secret, sign, template id, number and parameters are passed to the sender
            // unchanged.
            return isms.SendSingleSms(key, secret, sign, tmplId, phoneNumber, templParams);
        }

        /// <summary>
        /// 发送多条短信(智能SMS)
        /// </summary>
        /// <param name="provider">驱动,如:Ali_Sdk_SmsSender</param>
        /// <param name="key">账号</param>
        /// <param name="secret">密钥</param>
        /// <param name="sign">短信签名</param>
        /// <param name="tmplId">短信模板</param>
        /// <param name="phoneNumbers">电话号码列表</param>
        /// <param name="templParams">短信模板参数</param>
        /// <returns></returns>
        public static ZmReturnMsg SendMutiSms(string provider, string key, string secret, string sign, string tmplId, ZmStringList phoneNumbers, ZmHash templParams)
        {
            // Selects the sender the same way as SendSingleSms, with the same error when none
            // matches.
            ISmsSender isms = GetISmsSenderNoCase(provider);
            if (isms == null)
            {
                return ZmReturnMsg.ErrorMsg("未找到处理提供商的短信发送器：" + provider);
            }
            // The whole phone list goes to the sender in one call, and the sender decides how to
            // batch it.
            return isms.SendMutiSms(key, secret, sign, tmplId, phoneNumbers, templParams);
        }

        /// <summary>
        /// 发送单条短信，且短信模板只有一个参数(智能SMS)
        /// </summary>
        /// <param name="provider">驱动,如:Ali_Sdk_SmsSender</param>
        /// <param name="key">账号</param>
        /// <param name="secret">密钥</param>
        /// <param name="sign">短信签名</param>
        /// <param name="tmplId">短信模板</param>
        /// <param name="phoneNumber">单条电话号码</param>
        /// <param name="paramKey">参数名</param>
        /// <param name="sparamValue">参数值</param>
        /// <returns></returns>
        public static ZmReturnMsg SendSingleParamSms(string provider, string key, string secret, string sign, string tmplId, string phoneNumber, string paramKey, string sparamValue)
        {
            ZmHash hash = new ZmHash();
            // The single pair becomes the entire template parameter set. For example, paramKey
            // "code" with value "1234" sends {code: "1234"}.
            hash.Add(paramKey, sparamValue);
            return SendSingleSms(provider, key, secret, sign, tmplId, phoneNumber, hash);
        }
    }
}
