/*
 * Converts identifiers between separated forms (underscore, hyphen) and camel case, using regular
 * expressions whose patterns come from Core2.ResourceKeys. The camel-case methods all funnel into
 * ToCamelCaseWithSeparator, and the separated ones into Normalize.
 */
using System;
using System.Text.RegularExpressions;
using DallaRen;

namespace Utilities{
	// 下划线，点，连字符处理
	internal class CaseConverter {
		#region 下划线，点，连字符处理
		internal static string ToCamelCase(string text){
			return ToCamelCaseWithSeparator(text, '_');
		}
		internal static string ToCamelCaseWithSeparator(string text, char separator){
			// The pattern starts with the literal separator; each match loses its leading
			// separators and is uppercased. A new Regex is built per call.
			return new Regex(separator + Core2.ResourceKeys.aixe()).Replace(text, delegate(Match m){
				return m.Value.TrimStart(separator).ToUpper();
			});
		}
		internal static string ToCamelCaseWithHyphen(string text){
			return ToCamelCaseWithSeparator(text, '-');
		}
		// 生成下划线或点或连字符间隔字符串
		internal static string NormalizeWithUnderscore(string text){
			return Normalize(text, '_');
		}
		// 生成下划线间隔字符串
		internal static string ToSnakeCase(string text){
			// Null input returns the same ahpr() value that seeds the result, instead of throwing.
			if(text == null)
				return Core2.ResourceKeys.ahpr();
			bool previousUpper = false;
			string result = Core2.ResourceKeys.ahpr();
			foreach(char current in text){
				// previousUpper tracks the original character, so "HTMLParser" becomes
				// "Htmlparser": each capital after a capital is lowered, including P after L.
				if(char.IsUpper(current) && previousUpper)
					result += char.ToLower(current).ToString();
				else
					result += current.ToString();
				previousUpper = char.IsUpper(current);
			}
			return Normalize(result, '_');
		}
		// 生成连字符间隔字符串
		internal static string NormalizeWithHyphen(string text){
			return Normalize(text, '-');
		}
		// 生成下划线或点或连字符间隔字符串
		internal static string Normalize(string text, char separator){
			// Each match gets the separator prefixed and is lowercased. Trimming whitespace and
			// then separators drops the one added before a leading match.
			return new Regex(Core2.ResourceKeys.aixf()).Replace(text, delegate(Match m){
				return separator + m.Value.ToLower();
			}).Trim().Trim(separator);
		}
		internal static string LowerCaseMatches(string text){
			return new Regex(Core2.ResourceKeys.aixg()).Replace(text, delegate(Match m){
				return Core2.ResourceKeys.awcz() + m.Value.ToLower();
			});
		}
		// 首字母小写
		internal static string LowerFirstLetter(string text){
			// Null or empty text comes back unchanged. For a one-character string, Substring(1)
			// yields an empty string.
			if(string.IsNullOrEmpty(text))
				return text;
			return text.Substring(0, 1).ToLower() + text.Substring(1);
		}
		// 首字母大写
		internal static string UpperFirstLetter(string text){
			if(string.IsNullOrEmpty(text))
				return text;
			return text.Substring(0, 1).ToUpper() + text.Substring(1);
		}
		#endregion
	}
}
