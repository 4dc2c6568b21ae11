// Stands in for AlibabaCloud.SDK.Dingtalkoauth2_1_0 (Client.GetAccessToken and its models) of the
// AlibabaCloud.SDK.Dingtalkoauth2_1_0 package (not served). The request is posted as JSON to
// v1.0/oauth2/accessToken under the local endpoint (see AlibabaCloud.OpenApiClient.Client).
using System.Net.Http;
using System.Net.Http.Json;
using AlibabaCloud.SDK.Dingtalkoauth2_1_0.Models;

namespace AlibabaCloud.SDK.Dingtalkoauth2_1_0.Models
{
    public class GetAccessTokenRequest
    {
        public string AppKey { get; set; }
        public string AppSecret { get; set; }
    }

    public class GetAccessTokenResponseBody
    {
        public string AccessToken { get; set; }
        public long? ExpireIn { get; set; }
    }

    public class GetAccessTokenResponse
    {
        public GetAccessTokenResponseBody Body { get; set; }
    }
}

namespace AlibabaCloud.SDK.Dingtalkoauth2_1_0
{
    public class Client : AlibabaCloud.OpenApiClient.Client
    {
        public Client(AlibabaCloud.OpenApiClient.Models.Config config) : base(config)
        {
        }

        public GetAccessTokenResponse GetAccessToken(GetAccessTokenRequest request)
        {
            return new GetAccessTokenResponse
            {
                Body = Post<GetAccessTokenResponseBody>("v1.0/oauth2/accessToken",
                    JsonContent.Create(new { appKey = request.AppKey, appSecret = request.AppSecret }))
            };
        }
    }
}
