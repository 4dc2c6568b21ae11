/*
 * Sends SMS through Alibaba Cloud's short-message API behind the ISmsSender interface. Each send
 * call builds a new client from the supplied key and secret via CreateClient, issues one request
 * and maps the response body to a ZmReturnMsg. A Code of "OK" gives a success message carrying
 * Message and BizId; anything else gives an error carrying Message. Exceptions thrown by the SDK
 * are not caught here and reach the caller.
 */
using AlibabaCloud.SDK.Dysmsapi20170525;
using AlibabaCloud.SDK.Dysmsapi20170525.Models;
using AlibabaCloud.TeaUtil;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using System;
using System.Collections.Generic;
using com.jalvanix.ixritec.plugin.sms;

namespace com.jalvanix.ixritec.pluginImpl.sms
{
    public class AliSms : ISmsSender
    {
        /**
         * 使用AK&SK初始化账号Client
         * @param accessKeyId
         * @param accessKeySecret
         * @return Client
         * @throws Exception
         */
        public AlibabaCloud.SDK.Dysmsapi20170525.Client CreateClient(string accessKeyId, string accessKeySecret)
        {
            // Only the credentials vary between calls; the endpoint is fixed, so every client
            // created here targets the same service host.
            AlibabaCloud.OpenApiClient.Models.Config config = new AlibabaCloud.OpenApiClient.Models.Config
            {
                // 必填，您的 AccessKey ID
                AccessKeyId = accessKeyId,
                // 必填，您的 AccessKey Secret
                AccessKeySecret = accessKeySecret,
                // Endpoint 请参考 https://api.aliyun.com/product/Dysmsapi
                Endpoint = "dysmsapi.aliyuncs.com"
            };
            return new AlibabaCloud.SDK.Dysmsapi20170525.Client(config);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="key">阿里云 AccessKeyId</param>
        /// <param name="secret">阿里云 AccessKeySecret</param>
        /// <param name="sign">sign="SIGN_NAME_PLACEHOLDER";</param>
        /// <param name="tmplId">tmplId="1000";</param>
        /// <param name="phoneNumbers"></param>
        /// <param name="templParams">templParams"tmplParams = [\"code\"," + tempStr + "]";</param>
        /// <returns></returns>
        public ZmReturnMsg SendMutiSms(string key, string secret, string sign, string tmplId
            , ZmStringList phoneNumbers, ZmHash templParams)
        {
            // A new client is created for every batch rather than being kept and reused across
            // calls.
            Client client = CreateClient(key, secret);
            List<string> signNames = new List<string>();
            ZmHashList templateParams = new ZmHashList();
            // The batch request takes parallel JSON arrays, so the same sign and the same template
            // parameters are repeated once per number. For three numbers, signNames and
            // templateParams each hold three identical entries that line up with the three phone
            // entries.
            foreach (string phoneNumber in phoneNumbers)
            {
                signNames.Add(sign);
                templateParams.Add(templParams);
            }
            AlibabaCloud.SDK.Dysmsapi20170525.Models.SendBatchSmsRequest sendBatchSmsRequest = new AlibabaCloud.SDK.Dysmsapi20170525.Models.SendBatchSmsRequest
            {
                PhoneNumberJson = JsonHelper.ObjectToJson(phoneNumbers),
                SignNameJson = JsonHelper.ObjectToJson(signNames),
                TemplateCode = tmplId,
                TemplateParamJson = JsonHelper.HashListToJson(templateParams)
            };
            SendBatchSmsResponse response = client.SendBatchSms(sendBatchSmsRequest);
            // Only an exact "OK" code counts as success; BizId, which identifies the submitted
            // send, travels with the success message.
            if (AlibabaCloud.TeaUtil.Common.EqualString(response.Body.Code, "OK"))
            {
                return ZmReturnMsg.OkMsgOther(response.Body.Message, response.Body.BizId);
            }
            else
            {
                return ZmReturnMsg.ErrorMsg(response.Body.Message);
            }

        }

        public ZmReturnMsg SendSingleSms(string key, string secret, string sign, string tmplId, string phoneNumber, ZmHash templParams)
        {
            Client client = CreateClient(key, secret);
            // The single send passes the sign directly and serializes templParams as one JSON
            // object rather than as a list.
            AlibabaCloud.SDK.Dysmsapi20170525.Models.SendSmsRequest sendSmsRequest = new AlibabaCloud.SDK.Dysmsapi20170525.Models.SendSmsRequest
            {
                PhoneNumbers = phoneNumber,
                SignName = sign,
                TemplateCode = tmplId,
                TemplateParam = JsonHelper.HashToJson(templParams)
            };
            SendSmsResponse response = client.SendSms(sendSmsRequest);

            if (AlibabaCloud.TeaUtil.Common.EqualString(response.Body.Code, "OK"))
            {
                return ZmReturnMsg.OkMsgOther(response.Body.Message, response.Body.BizId);
            }
            else
            {
                return ZmReturnMsg.ErrorMsg(response.Body.Message);
            }
        }
    }
}
