/*
 * Builds and checks Alipay-style RSA-SHA256 request signatures and response verifications, and
 * holds two manual test routines. Sign and Sign2 both make an "app_id=...,nonce=...,timestamp=..."
 * string and join it with the HTTP method, URI and body, using the separator from GetEscapeN. They
 * sign that text through CryptUtil.RsaUtf8Sha256Sign and wrap the signature into an Authorization
 * value. Verify rebuilds a response text from timestamp, nonce and body in the same way and checks
 * it against a public key. Test2 runs a hex round trip and a Sign call over a JSON body, while
 * Test3 compares two logged hex strings after UTF-8 decoding.
 */
using System;
namespace QuanoTec.FormStart
{
    internal class FormStartTest
    {
        internal static void Test()
        {
        }

 

        private static void Test3()
        {
            // Reads all columns of the test_log table from the current business database; the
            // first two rows are indexed directly, so at least two rows must exist.
            var hashlist = QuanoTec.Sys.Global.AppEnvironment.GetCurBusinessDb().SelectHashList("test_log", "", "", ["*"]);
            var hash1 = hashlist[0];
            var hash2 = hashlist[1];
            var data1 = hash1.GetStringValue("utfdata");
            var data2 = hash2.GetStringValue("utfdata");
            //第一个不同的字符
            int lastDiff = 0;
            // Finds the first index where the strings differ and stops there; if none differs
            // within data1's length, lastDiff stays 0 and the whole strings are compared below.
            // Example: "41424344" against "41425344" gives 4, so the tails become "4344" and
            // "5344".
            for (int i = 0; i < data1.Length; i++)
            {
                if (data1[i] != data2[i])
                {
                    lastDiff = i;
                    break;
                }
            }
            var data3 = data1.Substring(lastDiff);
            var data4 = data2.Substring(lastDiff);

            // Both tails are hex-decoded to bytes and then read as UTF-8, so the final comparison
            // is on decoded text rather than on hex digits.
            var bt = com.jalvanix.ixritec.appcom.common.util.StringUtil.HexStringToByteArray(data3);
            var bt2 = com.jalvanix.ixritec.appcom.common.util.StringUtil.HexStringToByteArray(data4);
            //转UTF8
            string txt1 = System.Text.Encoding.UTF8.GetString(bt);
            string txt2 = System.Text.Encoding.UTF8.GetString(bt2);
            var isEqual = txt1 == txt2;
        }

        internal static void Test2()
        {
            // Converts four bytes to a hex string and back, exercising both StringUtil conversions
            // that Test3 also uses.
            var bt2 = new byte[] { 0x05, 0xF9, 0x24, 0x80 };
            var str2 = com.jalvanix.ixritec.appcom.common.util.StringUtil.ByteArrayToHexString(bt2);
            //将str2转回字节数组
            var bt3 = com.jalvanix.ixritec.appcom.common.util.StringUtil.HexStringToByteArray(str2);

            //生成源数据
            var sourceData = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            //反欺诈-两要素核身
            sourceData.Add("outer_biz_no", "xxxxxxxx");//商户业务唯一标识，由商户生成。此参数暂未生效，用于后续云核验报表功能。
            sourceData.Add("cert_name", "王小明");//姓名
            sourceData.Add("cert_no", "110101199003071234");//身份证号
            sourceData.Add("cert_type", "IDENTITY_CARD");//证件类型，取值范围：身份证：IDENTITY_CARD

            string producturl = "https://openapi.alipay.com";//正式
            string appid = "<APP_ID>";
            string private_key = "<PRIVATE_KEY>";
            string public_key = "<PUBLIC_KEY>";
            var requestUri = "/v3/datadigital/fincloud/generalsaas/twometa/check";
            var requestUrl = producturl + requestUri;
            string httpMethod = "POST";
            // The request fields are serialized to JSON, and that exact text is what Sign places
            // in the signed string as the body.
            string requestBody = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(sourceData);
            com.jalvanix.ixritec.appcom.common.framework.ZmHash header = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            // Sign receives the path alone, not the host-prefixed requestUrl, because the path is
            // what goes into the signed text; a failed signing status raises an exception.
            var res = Sign(httpMethod, requestUri, requestBody, appid, private_key, null, null);
            if (res.IsStatusError())
            {
                throw new Exception("签名失败");
            }
        }
        /// <summary>
        /// 支付宝API2.0响应报文验签
        /// </summary>
        /// <param name="publicKey"></param>
        /// <param name="rawContent">原始响应报文体</param>
        /// <param name="sign">响应签名</param>
        /// <returns></returns>
        public static com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg Verify(string publicKey, string rawContent, string sign, string alipayCertSN, string timestamp, string nonce)
        {
            // The response text is timestamp, nonce and body, each followed by the separator; a
            // null or empty body adds nothing, but its separator still appears. Example: timestamp
            // T, nonce R and an empty body give T, N, R, N, N. The status from RsaUtf8Sha256Verify
            // is returned unchanged.
            string N = com.jalvanix.ixritec.appcom.common.util.StringUtil.GetEscapeN();
            // 待验签字符串
            string responseSignStr = timestamp + N + nonce + N + (string.IsNullOrEmpty(rawContent) ? "" : rawContent) + N;
            var res = com.jalvanix.ixritec.appcom.common.util.CryptUtil.RsaUtf8Sha256Verify(responseSignStr, sign, publicKey);
            return res;
        }
        /// <summary>
        /// 签名，返回Authorization内容
        /// </summary>
        /// <param name="httpMethod"></param>
        /// <param name="httpRequestUri"></param>
        /// <param name="httpRequestBody"></param>
        /// <param name="appId"></param>
        /// <param name="privateKeyPem"></param>
        public static com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg Sign(string httpMethod, string httpRequestUri, string httpRequestBody, string appId, string privateKeyPem,
            string appAuthToken, string appCertSN)
        {
            var header = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();

            // Nonce and timestamp are fixed strings here, so for the same inputs the text being
            // signed is identical on every call.
            string randomStr = "39f4c63e4ca2446ab5a8d8629a80c75d";
            string timeStampStr = "1739591850";

            // signStr is used twice: inside the signed text and, unsigned, in the Authorization
            // value, so the receiver can rebuild what was signed. Example: appId A gives
            // app_id=A,nonce=<randomStr>,timestamp=<timeStampStr>.
            string signStr = "app_id=" + appId + ",nonce=" + randomStr + ",timestamp=" + timeStampStr;

            string N = com.jalvanix.ixritec.appcom.common.util.StringUtil.GetEscapeN();
            // 待签名字符串
            String waittingStr = signStr + N + httpMethod + N + httpRequestUri + N + httpRequestBody + N;

            var rmsg = com.jalvanix.ixritec.appcom.common.util.CryptUtil.RsaUtf8Sha256Sign(waittingStr, privateKeyPem);
            // On a signing error the failed message goes back as is; only on success is MsgContent
            // rewritten into the Authorization value.
            if (rmsg.IsStatusError())
            {
                return rmsg;
            }

            rmsg.MsgContent = "ALIPAY-SHA256withRSA " + signStr + ",sign=" + rmsg.MsgContent;
            return rmsg;
        }
        /// <summary>
        /// 签名，返回Authorization内容
        /// </summary>
        /// <param name="httpMethod"></param>
        /// <param name="httpRequestUri"></param>
        /// <param name="httpRequestBody"></param>
        /// <param name="appId"></param>
        /// <param name="privateKeyPem"></param>
        public static com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg Sign2(string httpMethod, string httpRequestUri, string httpRequestBody, string appId, string privateKeyPem,
            string appAuthToken, string appCertSN)
        {
            //生成一个唯一的随机串，用于标识该次调用。
            string randomStr = Guid.NewGuid().ToString();
            //生成时间戳，表示该次调用的调用时刻。
            string timeStampStr = System.DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString();

            // The app_cert_sn pair sits between app_id and nonce only when a serial is given.
            // Example: appId A with serial S gives
            // app_id=A,app_cert_sn=S,nonce=<guid>,timestamp=<milliseconds since the Unix epoch>.
            string signStr = "app_id=" + appId + (string.IsNullOrEmpty(appCertSN) ? "" : (",app_cert_sn=" + appCertSN)) + ",nonce=" + randomStr + ",timestamp=" + timeStampStr;

            // In the text to sign, a null or empty body becomes empty but keeps its separator. An
            // app auth token adds itself plus one more separator only when present.
            string N = com.jalvanix.ixritec.appcom.common.util.StringUtil.GetEscapeN();
            // 待签名字符串
            String waittingStr = signStr + N + httpMethod + N + httpRequestUri + N + (string.IsNullOrEmpty(httpRequestBody) ? "" : httpRequestBody) + N + (string.IsNullOrEmpty(appAuthToken) ? "" : appAuthToken + N);

            var rmsg = com.jalvanix.ixritec.appcom.common.util.CryptUtil.RsaUtf8Sha256Sign(waittingStr, privateKeyPem);
            // MsgContent is replaced only when signing succeeds; an error message is returned
            // untouched.
            if (rmsg.IsStatusOk())
            {
                rmsg.MsgContent = "ALIPAY-SHA256withRSA " + signStr + ",sign=" + rmsg.MsgContent;
            }
            return rmsg;
        }

    }
}
