// Stands in for WxPayAPI.WxPayApi of the WeChat Pay SDK (not served). No service is reached from here: a
// mini-program login code is refused as the service refuses a code it does not know. AES_decrypt decrypts for real.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace WxPayAPI
{
    public class WxPayApi
    {
        /// <summary>
        /// 小程序登录凭证校验: the code is refused (errcode 40029), so no openid or session key comes back.
        /// </summary>
        public static void Code2Session(string code, Dictionary<string, object> config, Dictionary<string, object> result)
        {
            result["errcode"] = 40029;
            result["errmsg"] = "invalid code";
            Log.Info("WxPayApi", "Code2Session refused code " + code);
        }

        /// <summary>
        /// 解密小程序/公众号加密数据: AES-128-CBC with PKCS7 padding, all three arguments in Base64.
        /// </summary>
        public static string AES_decrypt(string encryptedDataStr, string key, string iv)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Convert.FromBase64String(key);
                aes.IV = Convert.FromBase64String(iv);
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                byte[] data = Convert.FromBase64String(encryptedDataStr);
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }
    }
}
