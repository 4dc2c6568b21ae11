/*
 * Fetches an app access token from the Dingtalkoauth2_1_0 OAuth service. CreateClient builds an
 * HTTPS client for region central. TestMain sends the app key and secret, reads the token from the
 * response body, and handles failures in two catch blocks.
 */
using AlibabaCloud.SDK.Dingtalkoauth2_1_0.Models;
using AlibabaCloud.SDK.Dingtalkoauth2_1_0;
using AlibabaCloud.OpenApiClient.Models;
using Tea;
using System;
using System.Collections.Generic;

namespace QuanoTec.InnerTool
{
    internal class TestDingTalk
    {
        /**
         * 使用 Token 初始化账号Client
         * @return Client
         * @throws Exception
         */
        public static AlibabaCloud.SDK.Dingtalkoauth2_1_0.Client CreateClient()
        {
            Config config = new Config();
            config.Protocol = "https";
            config.RegionId = "central";
            return new AlibabaCloud.SDK.Dingtalkoauth2_1_0.Client(config);
        }

        public static void TestMain()
        {
            AlibabaCloud.SDK.Dingtalkoauth2_1_0.Client client = TestDingTalk.CreateClient();
            //钉钉内部应用appKey
            //钉钉内部应用appSecret
            GetAccessTokenRequest getAccessTokenRequest = new GetAccessTokenRequest
            {
                AppKey = "<your-app-key>",
                AppSecret = "<your-app-secret>",
            };
            try
            {
                // Synchronous call; on success the token is taken from Body.AccessToken.
                GetAccessTokenResponse getAccessTokenResponse = client.GetAccessToken(getAccessTokenRequest);
                string accessToken = getAccessTokenResponse.Body.AccessToken;
            }
            catch (TeaException err)
            {
                // Service errors arrive as TeaException; this branch is entered only when both
                // Code and Message are non-empty.
                if (!AlibabaCloud.TeaUtil.Common.Empty(err.Code) && !AlibabaCloud.TeaUtil.Common.Empty(err.Message))
                {
                    // err 中含有 code 和 message 属性，可帮助开发定位问题
                }

            }
            catch (Exception _err)
            {
                // Any other exception is rewrapped as a TeaException holding just its message, so
                // it can be checked the same way as service errors.
                TeaException err = new TeaException(new Dictionary<string, object>
        {
            { "message", _err.Message }
        });
                if (!AlibabaCloud.TeaUtil.Common.Empty(err.Code) && !AlibabaCloud.TeaUtil.Common.Empty(err.Message))
                {
                    // err 中含有 code 和 message 属性，可帮助开发定位问题
                }

            }
        }

        internal void Test()
        {

        }
    }
}
