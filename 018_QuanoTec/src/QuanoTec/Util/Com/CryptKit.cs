/*
 * Offers string encryption and hashing helpers. DES encryption uses CBC mode with PKCS7 padding,
 * the provider's defaults, keyed by the first eight characters of the key with the fixed IV in
 * DESIV, and carries the ciphertext as Base64. MD5 gives an uppercase hex digest, and two helpers
 * swap characters between standard and URL-safe Base64. Encrypt and decrypt are inverses when
 * given the same key.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using IO = System.IO;

namespace QuanoTec.Util.Com
{
    public class CryptKit
    {
        /// <summary>
        /// Shared by both directions, so equal plaintext and key always give equal ciphertext.
        /// </summary>
        private static byte[] DESIV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

        public static string DESDecryptFromBase64(string source, string key)
        {
            string result;
            try
            {
                // Only the first eight characters are used, encoded as UTF-8; a shorter key
                // throws, and non-ASCII characters yield more than the eight bytes DES accepts,
                // which also fails, and both cases surface as the wrapped exception below.
                byte[] rgbKey = Encoding.UTF8.GetBytes(key.Substring(0, 8));
                byte[] rgbIV = DESIV;
                // 获取待解密数据
                byte[] inputByteArray = Convert.FromBase64String(source);
                // 创建解密工具
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                IO.MemoryStream mStream = new IO.MemoryStream();
                // 开始解密
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock processes the last block and strips its padding; a wrong key or
                // damaged input typically fails here.
                cStream.FlushFinalBlock();
                result = Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch (Exception ex)
            {
                throw new Exception("DESDecrypt error", ex);
            }
            return result;
        }

        public static string DESEncryptToBase64(string source, string key)
        {
            string result;
            try
            {
                byte[] rgbKey = Encoding.UTF8.GetBytes(key.Substring(0, 8));
                byte[] rgbIV = DESIV;
                // 获取需要加密数据
                byte[] inputByteArray = Encoding.UTF8.GetBytes(source);
                // 实例化加密工具
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                IO.MemoryStream mStream = new IO.MemoryStream();
                // 开始加密
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                result = Convert.ToBase64String(mStream.ToArray());
            }
            catch (Exception ex)
            {
                throw new Exception("DESEncrypt error", ex);
            }
            return result;
        }

        public static string MD5(string source)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                // BitConverter gives uppercase hex pairs separated by dashes; removing the dashes
                // leaves a 32-character digest.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(source))).Replace("-", "");
            }
        }

        public static string Base64UrlSafe(string source)
        {
            if(string.IsNullOrEmpty(source))
            {
                return source;
            }
            // Only '/' and '+' are swapped, '=' padding is kept, and Base64UrlUnSafe undoes
            // exactly this swap.
            return source.Replace('/','_').Replace('+','-');
        }

        public static string Base64UrlUnSafe(string source)
        {
            if(string.IsNullOrEmpty(source))
            {
                return source;
            }
            return source.Replace('_','/').Replace('-','+');
        }
    }
}
