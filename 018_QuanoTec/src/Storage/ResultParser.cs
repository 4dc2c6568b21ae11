/*
 * Extracts class-name and code pairs from CSS-like text and turns them into response rows.
 * ParseKeyValues splits the text at closing braces and keeps rules containing all four resource
 * markers. From each, it takes the class after the last dot and the first double-quoted value,
 * rewritten with resource strings. BuildHashList and ParseToHashList emit ZmHashList rows, and
 * AppendRecords adds JSON rows filtered by a query substring.
 */
using System;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using QuanoTec.Util.Com;

namespace Storage
{
	internal class ResultParser
	{
		internal static ZmHashList BuildHashList(Dictionary<string, string> map, string fontName = "", string fontKey = "fontName", string clsKey = "cls", string ucodeKey = "ucode")
		{
			ZmHashList zmHashList = new ZmHashList();
			foreach (string cls in map.Keys)
			{
				ZmHash zmHash = new ZmHash();
				if (!string.IsNullOrEmpty(fontName))
				{
					zmHash.Add(fontKey, fontName);
				}
				zmHash.Add(clsKey, cls);
				zmHash.Add(ucodeKey, map[cls]);
				zmHashList.Add(zmHash);
			}
			return zmHashList;
		}

		/// <summary>
		/// A pair is skipped only when quertText is non-empty and neither the class name nor the
		/// value contains it, matched case-sensitively; an empty fontName omits the font entry.
		/// </summary>
		internal static void AppendRecords(List<JSON> results, string base64Css, string fontName, string quertText = "", string fontKey = "fontName", string clsKey = "cls", string ucodeKey = "ucode")
		{
			Dictionary<string, string> dictionary = ResultParser.ParseKeyValues(base64Css);
			foreach (string cls in dictionary.Keys)
			{
				JSON json = new JSON();
				if (!string.IsNullOrEmpty(fontName))
				{
					json.AddString(fontKey, fontName);
				}
				if (string.IsNullOrEmpty(quertText) || cls.Contains(quertText) || dictionary[cls].Contains(quertText))
				{
					json.AddString(clsKey, cls);
					json.AddString(ucodeKey, dictionary[cls]);
					results.Add(json);
				}
			}
		}

		internal static ZmHashList ParseToHashList(string css, string fontName = "", string fontKey = "fontName", string clsKey = "cls", string ucodeKey = "ucode")
		{
			return ResultParser.BuildHashList(ResultParser.ParseKeyValues(css), fontName, fontKey, clsKey, ucodeKey);
		}

		internal static Dictionary<string, string> ParseKeyValues(string css)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			if (string.IsNullOrEmpty(css))
			{
				return dictionary;
			}
			foreach (string rule in css.Split('}', StringSplitOptions.None))
			{
				if (rule.Contains(ResourceKeys.anhp()) && rule.Contains(ResourceKeys.anhq()) && rule.Contains(ResourceKeys.aiyn()) && rule.Contains(ResourceKeys.aige()))
				{
					// The name starts after the last dot in the rule, so a compound selector keeps
					// only its final class, ending at the first marker.
					int dotIndex = rule.LastIndexOf('.');
					string[] selectorParts = rule.Substring(dotIndex + 1).Split(ResourceKeys.anhp(), StringSplitOptions.None);
					if (selectorParts.Length > 1)
					{
						string className = selectorParts[0].Trim();
						string[] contentParts = selectorParts[1].Split(ResourceKeys.anhq(), StringSplitOptions.None);
						if (contentParts.Length > 1)
						{
							// The value is the text between the first two double quotes after the
							// second marker, so at least two quotes are needed.
							string[] quotedParts = contentParts[1].Trim().Split('"', StringSplitOptions.None);
							if (quotedParts.Length > 2)
							{
								string ucode = quotedParts[1].Trim();
								ucode = ucode.Replace(ResourceKeys.ajsg(), ResourceKeys.anhr()) + ResourceKeys.aiyq();
								// A class that appears again later keeps its first value.
								if (!dictionary.ContainsKey(className))
								{
									dictionary.Add(className, ucode);
								}
							}
						}
					}
				}
			}
			return dictionary;
		}
	}
}
