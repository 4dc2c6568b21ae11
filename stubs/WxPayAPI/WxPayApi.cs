// Stands in for WxPayAPI.WxPayApi of the WeChat Pay SDK (not served). No payment service is reached from here:
// an order cannot be placed and every order queried is unpaid (NOTPAY); a mini-program login code is refused as
// the service refuses a code it does not know. AES_decrypt decrypts for real.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace WxPayAPI
{
    public class WxPayApi
    {
        /// <summary>
        /// 统一下单: answered with a failed result, no prepay id.
        /// </summary>
        public static WxPayData UnifiedOrder(WxPayData inputObj)
        {
            WxPayData result = new WxPayData();
            result.SetValue("return_code", "SUCCESS");
            result.SetValue("result_code", "FAIL");
            result.SetValue("err_code", "SYSTEMERROR");
            result.SetValue("err_code_des", "no payment service is reachable");
            Log.Info("WxPayApi", "UnifiedOrder answered unpaid: " + inputObj.ToUrl());
            return result;
        }

        /// <summary>
        /// 查询订单: every order is unpaid.
        /// </summary>
        public static WxPayData OrderQuery(WxPayData inputObj)
        {
            WxPayData result = new WxPayData();
            result.SetValue("return_code", "SUCCESS");
            result.SetValue("result_code", "SUCCESS");
            result.SetValue("trade_state", "NOTPAY");
            if (inputObj.IsSet("out_trade_no"))
            {
                result.SetValue("out_trade_no", inputObj.GetValue("out_trade_no"));
            }
            if (inputObj.IsSet("transaction_id"))
            {
                result.SetValue("transaction_id", inputObj.GetValue("transaction_id"));
            }
            return result;
        }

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
