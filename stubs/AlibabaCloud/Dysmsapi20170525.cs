// Stands in for AlibabaCloud.SDK.Dysmsapi20170525 (Client and the SendSms/SendBatchSms models) of the
// AlibabaCloud.SDK.Dysmsapi20170525 package (not served). Requests are posted as form fields with their Action to
// the local endpoint (see AlibabaCloud.OpenApiClient.Client).
using System.Collections.Generic;
using System.Net.Http;
using AlibabaCloud.SDK.Dysmsapi20170525.Models;

namespace AlibabaCloud.SDK.Dysmsapi20170525.Models
{
    public class SendSmsRequest
    {
        public string PhoneNumbers { get; set; }
        public string SignName { get; set; }
        public string TemplateCode { get; set; }
        public string TemplateParam { get; set; }
    }

    public class SendBatchSmsRequest
    {
        public string PhoneNumberJson { get; set; }
        public string SignNameJson { get; set; }
        public string TemplateCode { get; set; }
        public string TemplateParamJson { get; set; }
    }

    public class SendSmsResponseBody
    {
        public string Code { get; set; }
        public string Message { get; set; }
        public string BizId { get; set; }
        public string RequestId { get; set; }
    }

    public class SendSmsResponse
    {
        public SendSmsResponseBody Body { get; set; }
    }

    public class SendBatchSmsResponseBody
    {
        public string Code { get; set; }
        public string Message { get; set; }
        public string BizId { get; set; }
        public string RequestId { get; set; }
    }

    public class SendBatchSmsResponse
    {
        public SendBatchSmsResponseBody Body { get; set; }
    }
}

namespace AlibabaCloud.SDK.Dysmsapi20170525
{
    public class Client : AlibabaCloud.OpenApiClient.Client
    {
        public Client(AlibabaCloud.OpenApiClient.Models.Config config) : base(config)
        {
        }

        public SendSmsResponse SendSms(SendSmsRequest request)
        {
            return new SendSmsResponse
            {
                Body = Post<SendSmsResponseBody>("", Form("SendSms", new Dictionary<string, string>
                {
                    { "PhoneNumbers", request.PhoneNumbers },
                    { "SignName", request.SignName },
                    { "TemplateCode", request.TemplateCode },
                    { "TemplateParam", request.TemplateParam }
                }))
            };
        }

        public SendBatchSmsResponse SendBatchSms(SendBatchSmsRequest request)
        {
            return new SendBatchSmsResponse
            {
                Body = Post<SendBatchSmsResponseBody>("", Form("SendBatchSms", new Dictionary<string, string>
                {
                    { "PhoneNumberJson", request.PhoneNumberJson },
                    { "SignNameJson", request.SignNameJson },
                    { "TemplateCode", request.TemplateCode },
                    { "TemplateParamJson", request.TemplateParamJson }
                }))
            };
        }

        private HttpContent Form(string action, Dictionary<string, string> fields)
        {
            fields["Action"] = action;
            fields["Version"] = "2017-05-25";
            fields["AccessKeyId"] = _config.AccessKeyId;
            return new FormUrlEncodedContent(fields);
        }
    }
}
