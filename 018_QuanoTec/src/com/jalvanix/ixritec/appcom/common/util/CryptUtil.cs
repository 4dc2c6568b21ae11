/*
 * Static helpers for DES and AES encryption, MD5, SHA-1 and SHA-256 hashing, Base64 conversion,
 * PKCS7-style padding, big-endian int packing, and RSA signing and checking. Both AES directions
 * share GetPaddingMode and GetCipherMode, which turn an options number and a mode name into
 * provider settings and an output format. Signing decodes a binary private key through
 * DecodeRsaPrivateKey and ReadIntegerLength, then writes a row through the current business
 * database provider. Checking builds the public key from fixed offsets in ParsePublicKey. DES
 * failures surface as wrapped exceptions and RSA failures as ZmReturnMsg errors.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Global;

namespace com.jalvanix.ixritec.appcom.common.util;

public class CryptUtil
{
	/// <summary>
	/// Shared by DesEncrypt and DesDecrypt, so data can only be decrypted with the same bytes it
	/// was encrypted with.
	/// </summary>
	private static byte[] desIv = new byte[8] { 18, 52, 86, 120, 144, 171, 205, 239 };

	/// <summary>
	/// Base64-decodes the input, runs it through a DES decryptor writing into a memory stream, and
	/// reads the result as UTF-8. Any failure is rethrown as a plain Exception carrying a resource
	/// message, with the cause as inner exception; this covers bad Base64, a short key or a wrong
	/// key.
	/// </summary>
	internal static string DesDecrypt(string encrypted, string key)
	{
		try
		{
			// Only the first eight characters of key are used, so key must have at least eight; if
			// they are non-ASCII, UTF-8 gives more than eight bytes and DES rejects the key.
			byte[] rgbKey = Encoding.UTF8.GetBytes(key.Substring(0, 8));
			byte[] iv = desIv;
			byte[] data = Convert.FromBase64String(encrypted);
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateDecryptor(rgbKey, iv), CryptoStreamMode.Write);
			cryptoStream.Write(data, 0, data.Length);
			cryptoStream.FlushFinalBlock();
			return Encoding.UTF8.GetString(memoryStream.ToArray());
		}
		catch (Exception ex)
		{
			throw new Exception(Core2.ResourceKeys.ajeh(), ex);
		}
	}

	/// <summary>
	/// Mirror of DesDecrypt: UTF-8 bytes are DES-encrypted with the same key rule and IV, and
	/// returned as Base64.
	/// </summary>
	internal static string DesEncrypt(string plainText, string key)
	{
		try
		{
			byte[] rgbKey = Encoding.UTF8.GetBytes(key.Substring(0, 8));
			byte[] iv = desIv;
			byte[] bytes = Encoding.UTF8.GetBytes(plainText);
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateEncryptor(rgbKey, iv), CryptoStreamMode.Write);
			cryptoStream.Write(bytes, 0, bytes.Length);
			cryptoStream.FlushFinalBlock();
			return Convert.ToBase64String(memoryStream.ToArray());
		}
		catch (Exception ex)
		{
			throw new Exception(Core2.ResourceKeys.ajei(), ex);
		}
	}

	internal static string Md5Hex(string source)
	{
		using MD5 md5 = MD5.Create();
		// BitConverter.ToString gives uppercase hex pairs joined by hyphens; Replace then swaps
		// one resource string for another in that text.
		return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(source))).Replace(Core2.ResourceKeys.ahpo(), Core2.ResourceKeys.ahpr());
	}

	/// <summary>
	/// Swaps '/' for '_' and '+' for '-'; '=' padding is left as is, and null or empty input comes
	/// back unchanged.
	/// </summary>
	public static string Base64UrlSafe(string source)
	{
		if (string.IsNullOrEmpty(source))
		{
			return source;
		}
		return source.Replace('/', '_').Replace('+', '-');
	}

	/// <summary>
	/// Reverses Base64UrlSafe, so any '-' or '_' becomes '+' or '/' again.
	/// </summary>
	public static string Base64UrlUnSafe(string source)
	{
		if (string.IsNullOrEmpty(source))
		{
			return source;
		}
		return source.Replace('_', '/').Replace('-', '+');
	}

	public static string ToBase64String(string source)
	{
		// ASCII encoding turns each non-ASCII character into '?', so such text does not survive a
		// round trip through FromBase64String.
		byte[] bytes = Encoding.ASCII.GetBytes(source);
		return Convert.ToBase64String(bytes);
	}

	public static string FromBase64String(string source)
	{
		byte[] bytes = Convert.FromBase64String(source);
		return Encoding.ASCII.GetString(bytes);
	}

	public static string ByteArrayToBase64String(byte[] bytesData)
	{
		return Convert.ToBase64String(bytesData);
	}

	public static byte[] ByteArrayFromBase64String(string source)
	{
		if (string.IsNullOrEmpty(source))
		{
			return new byte[0];
		}
		string text = source;
		// When the text starts with one resource marker and contains a second one after index 0,
		// everything before the position eight characters past the second marker is dropped.
		if (source.StartsWith(Core2.ResourceKeys.ajej()) && source.IndexOf(Core2.ResourceKeys.ajek()) > 0)
		{
			int startIndex = source.IndexOf(Core2.ResourceKeys.ajek()) + 8;
			text = source.Substring(startIndex);
		}
		// URL-safe characters are mapped back only when present, so plain Base64 passes straight
		// to Convert.
		if (text.Contains('-') || text.Contains('_'))
		{
			text = Base64UrlUnSafe(text);
		}
		return Convert.FromBase64String(text);
	}

	/// <summary>
	/// Null data returns null. GetPaddingMode and GetCipherMode set padding, output format and
	/// mode, and the whole input is encrypted in one TransformFinalBlock call. With padding None
	/// (options 3), the data length must be a multiple of the block size.
	/// </summary>
	public static string AesEncrypt(byte[] dataArray, byte[] key, byte[] iv, string cipher, int size, int options)
	{
		if (dataArray == null)
		{
			return null;
		}
		bool isFront2base = true;
		PaddingMode paddingType = GetPaddingMode(options, out isFront2base);
		CipherMode mode = GetCipherMode(cipher);
		RijndaelManaged rijndaelManaged = new RijndaelManaged();
		if (size != 256)
		{
			rijndaelManaged.KeySize = size;
		}
		rijndaelManaged.Key = key;
		rijndaelManaged.Mode = mode;
		rijndaelManaged.Padding = paddingType;
		// A null iv leaves the provider's own IV in place, which the decrypting side must then
		// also use.
		if (iv != null)
		{
			rijndaelManaged.IV = iv;
		}
		byte[] result = rijndaelManaged.CreateEncryptor().TransformFinalBlock(dataArray, 0, dataArray.Length);
		// Options 1 and 3 return the raw result bytes decoded as UTF-8 text; options 0, 2 or any
		// other value return Base64.
		if (!isFront2base)
		{
			return Encoding.UTF8.GetString(result);
		}
		return Convert.ToBase64String(result);
	}

	/// <summary>
	/// Maps options to settings: 3 gives no padding and text output, 2 gives zero padding and
	/// Base64, 1 gives PKCS7 and text output, and anything else gives PKCS7 and Base64.
	/// </summary>
	private static PaddingMode GetPaddingMode(int options, out bool toBase64)
	{
		toBase64 = true;
		PaddingMode result = PaddingMode.PKCS7;
		if (options == 3)
		{
			toBase64 = false;
			result = PaddingMode.None;
		}
		else if (options == 2)
		{
			result = PaddingMode.Zeros;
		}
		else if (options == 1)
		{
			toBase64 = false;
		}
		return result;
	}

	/// <summary>
	/// Lowercases the name and compares it with four resource strings, giving ECB, CTS, CFB or OFB;
	/// null, empty or unmatched names give CBC.
	/// </summary>
	private static CipherMode GetCipherMode(string cipher)
	{
		if (!string.IsNullOrEmpty(cipher))
		{
			string text = cipher.ToLower();
			if (!(text == Core2.ResourceKeys.ajel()))
			{
				if (text == Core2.ResourceKeys.ajem())
				{
					return CipherMode.CTS;
				}
				if (text == Core2.ResourceKeys.ajen())
				{
					return CipherMode.CFB;
				}
				if (text == Core2.ResourceKeys.ajeo())
				{
					return CipherMode.OFB;
				}
			}
			else
			{
				return CipherMode.ECB;
			}
		}
		return CipherMode.CBC;
	}

	/// <summary>
	/// Same setup as AesEncrypt but decrypts. Options 0 or 2 return the plaintext bytes as Base64,
	/// not as text; options 1 or 3 decode them as UTF-8.
	/// </summary>
	public static string AesDecrypt(byte[] dataArray, byte[] key, byte[] iv, string cipher, int size, int options)
	{
		if (dataArray == null)
		{
			return null;
		}
		bool isFront2base = true;
		PaddingMode paddingType = GetPaddingMode(options, out isFront2base);
		CipherMode mode = GetCipherMode(cipher);
		RijndaelManaged rijndaelManaged = new RijndaelManaged();
		if (size != 256)
		{
			rijndaelManaged.KeySize = size;
		}
		rijndaelManaged.Key = key;
		rijndaelManaged.Mode = mode;
		rijndaelManaged.Padding = paddingType;
		if (iv != null)
		{
			rijndaelManaged.IV = iv;
		}
		byte[] result = rijndaelManaged.CreateDecryptor().TransformFinalBlock(dataArray, 0, dataArray.Length);
		if (!isFront2base)
		{
			return Encoding.UTF8.GetString(result);
		}
		return Convert.ToBase64String(result);
	}

	public static string AesDecrypt(string data, byte[] key, byte[] iv, string cipher, int size, int options)
	{
		// Null or empty data returns a resource string without decrypting; other data must be
		// Base64 and is decoded before calling the byte-array overload.
		if (StringUtil.IsNullOrEmpty(data))
		{
			return Core2.ResourceKeys.ahpr();
		}
		return AesDecrypt(Convert.FromBase64String(data), key, iv, cipher, size, options);
	}

	public static string Sha256(string source)
	{
		using SHA256CryptoServiceProvider sha256 = new SHA256CryptoServiceProvider();
		// Formats the hash like Md5Hex: hyphen-joined hex pairs, then one resource string replaced
		// by another.
		return BitConverter.ToString(sha256.ComputeHash(Encoding.UTF8.GetBytes(source))).Replace(Core2.ResourceKeys.ahpo(), Core2.ResourceKeys.ahpr());
	}

	public static string Sha1(string source)
	{
		// Uses ASCII bytes, so non-ASCII input hashes differently from Sha1Utf8 on the same
		// string.
		return Sha1Bytes(Encoding.ASCII.GetBytes(source));
	}

	/// <summary>
	/// Each hash byte is widened to uint and formatted with a resource format string. A result
	/// shorter than two characters gets a leading 0, appended as the int 0, so each byte is padded
	/// to a fixed width.
	/// </summary>
	public static string Sha1Bytes(byte[] bytes)
	{
		byte[] hash = SHA1.Create().ComputeHash(bytes);
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < hash.Length; i++)
		{
			int value = hash[i];
			string hex = ((uint)value).ToString(Core2.ResourceKeys.ajep());
			if (hex.Length < 2)
			{
				stringBuilder.Append(0);
			}
			stringBuilder.Append(hex);
		}
		return stringBuilder.ToString();
	}

	public static string Sha1Utf8(string source)
	{
		return Sha1Bytes(Encoding.UTF8.GetBytes(source));
	}

	public static byte[] Sha1ToByteArray(string source)
	{
		SHA1 sha1 = SHA1.Create();
		byte[] bytes = Encoding.ASCII.GetBytes(source);
		return sha1.ComputeHash(bytes);
	}

	public static byte[] SHA256ByteArray(string str)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(str);
		SHA256Managed sha256 = new SHA256Managed();
		return sha256.ComputeHash(bytes);
	}

	public static byte[] pKCS7PaddingGetPaddingBytes(int count, int blockSize)
	{
		// Always pads by 1 to blockSize bytes. For example, count 13 with blockSize 16 gives three
		// bytes of value 3, and count 16 gives sixteen bytes of value 16.
		int amountToPad = blockSize - count % blockSize;
		if (amountToPad == 0)
		{
			amountToPad = blockSize;
		}
		// Each pad value becomes a char and is then UTF-8 encoded, so values above 127 take two
		// bytes each.
		char padChar = (char)(byte)(amountToPad & 0xFF);
		string text = string.Empty;
		for (int i = 0; i < amountToPad; i++)
		{
			text += padChar.ToString();
		}
		return Encoding.UTF8.GetBytes(text);
	}

	public static byte[] pKCS7PaddingRemovePaddingBytes(string text, int blockSize)
	{
		// Decodes through ByteArrayFromBase64String and takes the last byte as the pad count. With
		// blockSize 16, a last byte of 4 drops four bytes; a value of 0 or above blockSize drops
		// nothing.
		byte[] decoded = ByteArrayFromBase64String(text);
		int pad = decoded[decoded.Length - 1];
		if (pad < 1 || pad > blockSize)
		{
			pad = 0;
		}
		byte[] result = new byte[decoded.Length - pad];
		Array.Copy(decoded, result, decoded.Length - pad);
		return result;
	}

	/// <summary>
	/// Packs count high byte first. For example, 258 gives {0, 0, 1, 2}; Bytes2int reverses it.
	/// </summary>
	public static byte[] Int2Bytes(int count)
	{
		byte[] bytes = new byte[4] { 0, 0, 0, 0 };
		bytes[3] = (byte)(count & 0xFF);
		bytes[2] = (byte)((count >> 8) & 0xFF);
		bytes[1] = (byte)((count >> 16) & 0xFF);
		bytes[0] = (byte)((count >> 24) & 0xFF);
		return bytes;
	}

	/// <summary>
	/// Reads the first four bytes high byte first; the array needs at least four, and any extra
	/// bytes are ignored.
	/// </summary>
	public static int Bytes2int(byte[] byteArr)
	{
		int result = 0;
		for (int i = 0; i < 4; i++)
		{
			result <<= 8;
			result |= byteArr[i] & 0xFF;
		}
		return result;
	}

	/// <summary>
	/// The key text must be bare Base64 of the binary key, because nothing strips header lines
	/// here. If DecodeRsaPrivateKey returns null, the SignData call throws and that failure comes
	/// back as an error message.
	/// </summary>
	public static ZmReturnMsg RsaUtf8Sha256Sign(string content, string privateKeyPem)
	{
		ZmReturnMsg zmReturnMsg = ZmReturnMsg.OkMsg();
		try
		{
			using RSACryptoServiceProvider rsa = DecodeRsaPrivateKey(Convert.FromBase64String(privateKeyPem));
			byte[] bytes = Encoding.UTF8.GetBytes(content);
			// The hash algorithm is named by a resource string, and the same name is used in
			// RsaUtf8Sha256Verify.
			byte[] signature = rsa.SignData(bytes, Core2.ResourceKeys.ajeq());
			zmReturnMsg.MsgContent = Convert.ToBase64String(signature);
			// After signing, the content, an empty string, the Base64 signature, and the hex of
			// the content bytes and of the signature are inserted as one row. A failure here also
			// returns an error, even though the signature was computed.
			BaseProvider curBusinessDb = AppEnvironment.GetCurBusinessDb();
			TalreViaParamList talreViaParamList = new TalreViaParamList();
			talreViaParamList.AddStringParam(Core2.ResourceKeys.ajer(), content, 2048);
			talreViaParamList.AddStringParam(Core2.ResourceKeys.ajes(), string.Empty, 2048);
			talreViaParamList.AddStringParam(Core2.ResourceKeys.ajet(), zmReturnMsg.MsgContent, 2048);
			talreViaParamList.AddStringParam(Core2.ResourceKeys.ajeu(), StringUtil.ByteArrayToHexString(bytes), 2048);
			talreViaParamList.AddStringParam(Core2.ResourceKeys.ajev(), StringUtil.ByteArrayToHexString(signature), 2048);
			curBusinessDb.InsertIdentityByParamList(Core2.ResourceKeys.ajew(), talreViaParamList);
			return zmReturnMsg;
		}
		catch (Exception ex)
		{
			// The message includes the content and the key's length, not the key text.
			return ZmReturnMsg.ErrorMsg(Core2.ResourceKeys.ajex() + content + Core2.ResourceKeys.ajey() + privateKeyPem.Length + Core2.ResourceKeys.ajez() + ex.Message);
		}
	}

	/// <summary>
	/// Returns OK only when VerifyData accepts the signature. A mismatch gives one error message,
	/// and a bad key, bad Base64 or other exception gives another that includes the inputs.
	/// </summary>
	public static ZmReturnMsg RsaUtf8Sha256Verify(string content, string sign, string publicKeyPem)
	{
		try
		{
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
			{
				rsa.PersistKeyInCsp = false;
				rsa.ImportParameters(ParsePublicKey(publicKeyPem));
				byte[] bytes = Encoding.UTF8.GetBytes(content);
				byte[] signature = Convert.FromBase64String(sign);
				if (rsa.VerifyData(bytes, Core2.ResourceKeys.ajeq(), signature))
				{
					return ZmReturnMsg.OkMsg();
				}
				return ZmReturnMsg.ErrorMsg(Core2.ResourceKeys.ajfa());
			}
		}
		catch (Exception ex)
		{
			return ZmReturnMsg.ErrorMsg(Core2.ResourceKeys.ajfb() + content + Core2.ResourceKeys.ajfc() + sign + Core2.ResourceKeys.ajfd() + publicKeyPem + Core2.ResourceKeys.ajez() + ex.Message);
		}
	}

	/// <summary>
	/// Strips four resource strings from the text and Base64-decodes the rest. Only 162- or
	/// 294-byte results are accepted; null, empty or other lengths throw.
	/// </summary>
	private static RSAParameters ParsePublicKey(string publicKeyPem)
	{
		if (string.IsNullOrEmpty(publicKeyPem))
		{
			throw new Exception(Core2.ResourceKeys.ajfe());
		}
		publicKeyPem = publicKeyPem.Replace(Core2.ResourceKeys.ajff(), Core2.ResourceKeys.ahpr()).Replace(Core2.ResourceKeys.ajfg(), Core2.ResourceKeys.ahpr()).Replace(Core2.ResourceKeys.ahyd(), Core2.ResourceKeys.ahpr())
			.Replace(Core2.ResourceKeys.ahyc(), Core2.ResourceKeys.ahpr());
		byte[] keyData = Convert.FromBase64String(publicKeyPem);
		bool isShortKey = keyData.Length == 162;
		bool isLongKey = keyData.Length == 294;
		if (!(isShortKey || isLongKey))
		{
			throw new Exception(Core2.ResourceKeys.ajfh());
		}
		byte[] modulus = ((!isShortKey) ? new byte[256] : new byte[128]);
		byte[] exponent = new byte[3];
		// For 162 bytes, the 128-byte modulus starts at offset 29 and the 3-byte exponent at 159,
		// ending the buffer. For 294 bytes, a 256-byte modulus starts at 33 and the exponent at
		// 291.
		Array.Copy(keyData, isShortKey ? 29 : 33, modulus, 0, isShortKey ? 128 : 256);
		Array.Copy(keyData, isShortKey ? 159 : 291, exponent, 0, 3);
		return new RSAParameters
		{
			Modulus = modulus,
			Exponent = exponent
		};
	}

	/// <summary>
	/// Reads the first two bytes as a little-endian UInt16: 33072 skips one more byte, 33328 skips
	/// two, and any other value returns null. A following pair other than 258, or a nonzero byte
	/// after it, also returns null. Eight integers are then read in fixed order and imported; the
	/// caller owns the returned provider.
	/// </summary>
	private static RSACryptoServiceProvider DecodeRsaPrivateKey(byte[] keyData)
	{
		using BinaryReader binaryReader = new BinaryReader(new MemoryStream(keyData));
		ushort header = 0;
		int length = 0;
		byte[] modulus = null;
		byte[] exponent = null;
		byte[] d = null;
		byte[] p = null;
		byte[] q = null;
		byte[] dp = null;
		byte[] dq = null;
		byte[] inverseQ = null;
		header = binaryReader.ReadUInt16();
		if (header == 33072)
		{
			binaryReader.ReadByte();
		}
		else
		{
			if (header != 33328)
			{
				return null;
			}
			binaryReader.ReadInt16();
		}
		header = binaryReader.ReadUInt16();
		if (header != 258)
		{
			return null;
		}
		if (binaryReader.ReadByte() != 0)
		{
			return null;
		}
		length = ReadIntegerLength(binaryReader);
		modulus = binaryReader.ReadBytes(length);
		length = ReadIntegerLength(binaryReader);
		exponent = binaryReader.ReadBytes(length);
		length = ReadIntegerLength(binaryReader);
		d = binaryReader.ReadBytes(length);
		length = ReadIntegerLength(binaryReader);
		p = binaryReader.ReadBytes(length);
		length = ReadIntegerLength(binaryReader);
		q = binaryReader.ReadBytes(length);
		length = ReadIntegerLength(binaryReader);
		dp = binaryReader.ReadBytes(length);
		length = ReadIntegerLength(binaryReader);
		dq = binaryReader.ReadBytes(length);
		length = ReadIntegerLength(binaryReader);
		inverseQ = binaryReader.ReadBytes(length);
		RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
		rsa.ImportParameters(new RSAParameters
		{
			Modulus = modulus,
			Exponent = exponent,
			D = d,
			P = p,
			Q = q,
			DP = dp,
			DQ = dq,
			InverseQ = inverseQ
		});
		return rsa;
	}

	/// <summary>
	/// Returns 0 when the first byte is not 2; that byte is consumed either way. A second byte of
	/// 129 means one length byte follows, 130 means two bytes follow, high byte first, and any
	/// other value is the length itself. For example, 2, 130, 1, 1 gives 257.
	/// </summary>
	private static int ReadIntegerLength(BinaryReader reader)
	{
		byte lengthByte = 0;
		byte lowByte = 0;
		byte highByte = 0;
		int length = 0;
		lengthByte = reader.ReadByte();
		if (lengthByte != 2)
		{
			return 0;
		}
		lengthByte = reader.ReadByte();
		if (lengthByte == 129)
		{
			length = reader.ReadByte();
		}
		else if (lengthByte == 130)
		{
			highByte = reader.ReadByte();
			lowByte = reader.ReadByte();
			length = BitConverter.ToInt32(new byte[4] { lowByte, highByte, 0, 0 }, 0);
		}
		else
		{
			length = lengthByte;
		}
		// Leading zero bytes are consumed and subtracted from the length, so 257 with one leading
		// zero becomes 256. The loop also consumes the first nonzero byte, so the Seek steps back
		// to let the caller read it.
		while (reader.ReadByte() == 0)
		{
			length--;
		}
		reader.BaseStream.Seek(-1L, SeekOrigin.Current);
		return length;
	}
}
