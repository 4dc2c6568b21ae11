/*
 * Static input checks that return false for null or empty input and otherwise test the trimmed
 * value against a resource regex pattern. Two length methods build their pattern at run time from
 * a minimum raised to at least 6 and an optional maximum. IsValidIdCard first brings a
 * 15-character number to 18 characters. It then checks the pattern and the embedded date, and
 * verifies the last character with a weighted checksum over IdWeights and IdCheckCodes.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Storage;
#pragma warning disable
    
/// <summary>
/// 数据验证(不需要登录)
/// </summary>
internal class Validator {
         
	/// <summary>
	/// 判断参数是否符合格式并验证数据长度
	/// </summary>
	/// <param name="value"></param>
	/// <param name="minLen">如果小于6，则设为6</param>
	/// <param name="maxLen">最大长度</param>
	/// <returns></returns>
	internal static bool MatchesLengthRange(string value, int minLen, int? maxLen) {
		if (string.IsNullOrEmpty(value)) return false;
         
		string v = value.Trim();
		//长度 
		if (minLen < 6) minLen = 6;
		string maxStr = string.Empty;
		if (maxLen.HasValue) {
			if (maxLen.Value <= minLen) {
				maxStr = minLen.ToString();
			} else {
				maxStr = maxLen.Value.ToString();
			}
		}
		// The pattern is prefix, minimum, separator, maximum and suffix. A maximum at or below the
		// minimum is replaced by the minimum, e.g. minLen 4 and maxLen 5 give 6 and 6; without
		// maxLen the maximum part is empty.
		return Regex.IsMatch(v, Core2.ResourceKeys.apek() + minLen + Core2.ResourceKeys.aixa() + maxStr + Core2.ResourceKeys.apel());
	}

	internal static bool MatchesDefaultFormat(string value) {
		if (string.IsNullOrEmpty(value)) return false;
         
		return Regex.IsMatch(value.Trim(), Core2.ResourceKeys.apem());
	}

	/// <summary>        
	/// 判断参数是否是合法的身份证 
	/// </summary>        
	/// <param name="value"></param>        
	/// <returns></returns>        
	internal static bool IsValidIdCard(string value) {
		if (string.IsNullOrEmpty(value)) return false;
         
		string id = value.Trim().ToUpper();
		// A 15-character number gets a fixed resource string inserted after its first six
		// characters, making it 18 long before any check.
		if (id.Length == 15) {
			id = id.Substring(0, 6) + Core2.ResourceKeys.apen() + id.Substring(6, 9);
		}
		if (!Regex.IsMatch(id, Core2.ResourceKeys.apeo())) return false;
		try {
			// Characters 6 to 13 are parsed as year, month and day joined by a resource separator;
			// an impossible date fails the whole check.
			DateTime.Parse(id.Substring(6, 4) + Core2.ResourceKeys.ahpo() + id.Substring(10, 2) + Core2.ResourceKeys.ahpo() +
			                      id.Substring(12, 2));
		} catch {
			return false;
		}
         
		int sum = 0;
		for (int i = 0; i < 17; i++) {
			char c = id[i];
			// Each of the first 17 characters is parsed as a hex digit, so decimal digits keep
			// their value, and is multiplied by its weight.
			int y = int.Parse(c.ToString(), NumberStyles.HexNumber);
			sum += IdWeights[i] * y;
		}
         
		// The sum mod 11 indexes IdCheckCodes; e.g. a remainder of 2 requires 'X' as the 18th
		// character, which is why the input was upper-cased.
		int r = sum % 11;
		char m = IdCheckCodes[r];
		if (m != id[17]) return false;
		return true;
	}

	internal static bool IsMatchFormatA(string value) {
		if (string.IsNullOrEmpty(value)) return false;
         
		return Regex.IsMatch(value.Trim(), Core2.ResourceKeys.apep());
	}
	
	internal static bool IsMatchFormatB(string value) {
		if (string.IsNullOrEmpty(value)) return false;
         
		return Regex.IsMatch(value.Trim(), Core2.ResourceKeys.apeq());
	}

	internal static bool IsMatchFormatC(string value) {
		if (string.IsNullOrEmpty(value)) return false;
         
		return Regex.IsMatch(value.Trim(), Core2.ResourceKeys.aper());
	}

	internal static bool IsMatchFormatD(string value) {
		if (string.IsNullOrEmpty(value)) return false;
         
		return Regex.IsMatch(value.Trim(), Core2.ResourceKeys.apes());
	}

	/// <summary>
	/// 判断参数是否符合格式并验证数据长度
	/// </summary>
	/// <param name="value"></param>
	/// <param name="minLen">如果小于6，则设为6</param>
	/// <param name="maxLen">最大长度</param>
	/// <returns></returns>
	internal static bool MatchesLengthRangeB(string value, int minLen, int? maxLen) {
		if (string.IsNullOrEmpty(value)) return false;
         
		string v = value.Trim();
		//长度 
		if (minLen < 6) minLen = 6;
		string maxStr = string.Empty;
		if (maxLen.HasValue) {
			if (maxLen.Value <= minLen) {
				maxStr = minLen.ToString();
			} else {
				maxStr = maxLen.Value.ToString();
			}
		}
		// Same length rules as MatchesLengthRange, with a different pattern prefix and suffix.
		return Regex.IsMatch(v, Core2.ResourceKeys.apet() + minLen + Core2.ResourceKeys.aixa() + maxStr + Core2.ResourceKeys.apeu());
	}

	internal static bool IsMatchFormatE(string value) {
		if (string.IsNullOrEmpty(value)) return false;
         
		return Regex.IsMatch(value.Trim(), Core2.ResourceKeys.apev());
	}
    
	private static char[] IdCheckCodes = new char[] { '1', '0', 'X', '9', '8', '7', '6', '5', '4', '3', '2' };

	/// <summary>
	/// Seventeen weights, one per leading character, paired with the eleven check characters above.
	/// </summary>
	private static int[] IdWeights = new int[] { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };

}
