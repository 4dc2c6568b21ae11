/*
 * Static string helpers that wrap common System.String operations with null and empty guards. They
 * also convert between camel case and underscore or hyphen forms, handle charset and hex byte
 * conversions, format named placeholders and join values. Many guarded helpers return a null or
 * empty input unchanged. ToUpper, ToLower, Split, SplitByLine and the encoding helpers pass input
 * straight to the framework and throw on null. TrimByString builds on Split, Trim and Contains,
 * the UTF-8 helpers route through the charset-named overloads, and separators, formats and
 * fallbacks come from ResourceKeys.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Core2;
using Storage;
using com.jalvanix.ixritec.appcom.common.framework;
using TalreLio.Core;
#pragma warning disable CS8603

namespace com.jalvanix.ixritec.appcom.common.util;
public class StringUtil
{
    public static readonly string Empty = string.Empty;

    public static bool IsNullOrEmpty(string str)
    {
        return string.IsNullOrEmpty(str);
    }
    public static bool Contains(string str, string val)
    {
        if (str == null)
        {
            return false;
        }
        return str.Contains(val);
    }
    public static bool Equal(string str, string val)
    {
        return str == val;
    }
    /// <summary>
    /// Two nulls compare equal and one null compares unequal. Otherwise both strings are lowercased
    /// with the current culture before comparing.
    /// </summary>
    public static bool NoCaseEqual(string str, string val)
    {
        if (str == null || val == null)
        {
            return (str == val);
        }
        return (str.ToLower() == val.ToLower());
    }
    public static string ToUpper(string str)
    {
        return str.ToUpper();
    }
    public static string ToLower(string str)
    {
        return str.ToLower();
    }
    public static string NewGuidString()
    {
        return Guid.NewGuid().ToString(ResourceKeys.akct());
    }
    /// <summary>
    /// Returns input that is null, empty or no longer than len unchanged. Longer input keeps len
    /// characters and gains akcu when hasdots is set, otherwise ahpr.
    /// </summary>
    public static string LimitStr(string str, int len, bool hasdots)
    {
        if (string.IsNullOrEmpty(str) || str.Length <= len)
        {
            return str;
        }
        return str.Substring(0, len) + (hasdots ? ResourceKeys.akcu() : ResourceKeys.ahpr());
    }
    public static ZmStringList Split(string str, string separator)
    {
        String[] strs = str.Split(separator);
        ZmStringList list = new ZmStringList();
        list.AddRange(strs);
        return list;
    }
    /// <summary>
    /// Splits on aizp first. Any piece still containing ahyd or ahyc is split again on '\r' and
    /// '\n' without removing empties, so adjacent break characters yield empty entries.
    /// </summary>
    public static ZmStringList SplitByLine(string str)
    {
        String[] acts = str.Split(ResourceKeys.aizp());
        ZmStringList list = new ZmStringList();
        foreach (var act in acts)
        {
            if (act.Contains(ResourceKeys.ahyd()) || act.Contains(ResourceKeys.ahyc()))
            {
                String[] subgroup = act.Split(new char[] { '\r', '\n' });
                list.AddRange(subgroup);
                continue;
            }
            list.Add(act);
        }
        return list;
    }
    /// <summary>
    /// Removes at most one trimStr from each end, along with whitespace around the outer pieces.
    /// Example: ",,a" with "," splits into "", "", "a". The empty first piece is dropped, the
    /// middle "" is kept, and joining gives ",a".
    /// </summary>
    public static string TrimByString(string str, string trimStr)
    {
        if (IsNullOrEmpty(str))
        {
            return str;
        }
        if (IsNullOrEmpty(trimStr))
        {
            return Trim(str);
        }
        if (Contains(str, trimStr))
        {
            ZmStringList strList = Split(str, trimStr);
            ZmStringList ret = new ZmStringList();
            string str2 = Trim(strList[0]);
            if (!IsNullOrEmpty(str2))
            {
                ret.Add(str2);
            }
            // Interior pieces are neither trimmed nor dropped, so inner separators and spacing
            // survive.
            for (int i = 1; i < strList.Count - 1; i++)
            {
                ret.Add(strList[i]);
            }
            string str3 = Trim(strList[strList.Count - 1]);
            if (!IsNullOrEmpty(str3))
            {
                ret.Add(str3);
            }
            return ret.Join(trimStr);
        }
        return str;
    }
    public static string Trim(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }
        return str.Trim();
    }
    public static string LeftTrim(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }
        return str.TrimStart();
    }
    public static string RightTrim(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }
        return str.TrimEnd();
    }
    /// <summary>
    /// Counts non-overlapping matches via Split: "aaa" with "aa" splits into "" and "a", giving 1.
    /// </summary>
    public static int CalcCountInString(string str, string needle)
    {
        if (string.IsNullOrEmpty(str))
        {
            return 0;
        }
        return str.Split(needle).Length - 1;
    }
    public static string GetRandomChar(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }
        // The index comes from RandomGenerator with bounds 0 and Length - 1; which positions can
        // be chosen depends on that method's bound handling.
        int rnd = RandomGenerator.NextRandom(0, str.Length - 1);
        return str[rnd].ToString() ?? ResourceKeys.ahpr();
    }
    public static int IndexOf(string str, string find)
    {
        if (string.IsNullOrEmpty(str))
        {
            return -1;
        }
        return str.IndexOf(find);
    }
    public static int LastIndexOf(string str, string find)
    {
        if (string.IsNullOrEmpty(str))
        {
            return -1;
        }
        return str.LastIndexOf(find);
    }
    public static string Replace(string str, string find, string replacel)
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }
        return str.Replace(find, replacel);
    }
    /// <summary>
    /// A negative start or end counts from the end, and an end of 0 or less after adjustment means
    /// to the end of the string. Example "abcdef": (-2, 0) gives Substring(4), "ef"; (2, -2) makes
    /// end 4 and gives "cd".
    /// </summary>
    public static string SubStartEndIndexString(string str, int start, int end = 0)
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }
        var strlen = str.Length;
        if (start < 0)
        {
            start = strlen + start;
        }
        if (end < 0)
        {
            end = strlen + end;
        }
        if (end <= 0)
        {
            return str.Substring(start);
        }
        return str.Substring(start, end - start);
    }
    public static string SubString(string str, int start, int length = -1)
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }
        // A negative length returns before start is adjusted, so a negative start is wrapped only
        // when length is non-negative. Example "abcdef", (-1, 1): start becomes 5 and the result
        // is "f".
        if (length < 0)
        {
            return str.Substring(start);
        }
        if (start < 0)
        {
            start = start + str.Length;
        }
        return str.Substring(start, length);
    }
    public static string GetStringAtIndex(string str, int index)
    {
        // Indexes at or past the end return ahpr, but a negative index is not guarded and throws
        // IndexOutOfRangeException.
        if (string.IsNullOrEmpty(str) || str.Length <= index)
        {
            return ResourceKeys.ahpr();
        }
        return str[index].ToString() ?? ResourceKeys.ahpr();
    }
    public static byte[] StringToByteArray(string str, string charset)
    {
        // Encoding.GetEncoding throws ArgumentException for an unknown charset name.
        return Encoding.GetEncoding(charset).GetBytes(str);
    }
    public static string ByteArrayToString(byte[] bytes, string charset)
    {
        return Encoding.GetEncoding(charset).GetString(bytes);
    }
    public static byte[] StringToByteArrayUTF8(string str)
    {
        return StringToByteArray(str, ResourceKeys.akcv());
    }
    public static string ByteArrayToStringUTF8(byte[] bytes)
    {
        return ByteArrayToString(bytes, ResourceKeys.akcv());
    }
    public static string UnderScoreToCamelCase(string value)
    {
        return ToCamelCase(value, '_');
    }
    /// <summary>
    /// Builds a regex from the split character followed by the akcw pattern; each match loses its
    /// leading split characters and the rest is uppercased.
    /// </summary>
    public static string ToCamelCase(string value, char split)
    {
        Regex regex1 = new Regex(split.ToString() + ResourceKeys.akcw());
        return regex1.Replace(value, (Match m) => m.Value.TrimStart(split).ToUpper());
    }
    public static string hyphenedToCamelCase(string value)
    {
        return ToCamelCase(value, '-');
    }
    public static string camelCaseToUnderScore(string value)
    {
        return FromCamelCase(value, '_');
    }
    public static string camelCaseToHyphened(string value)
    {
        return FromCamelCase(value, '-');
    }
    /// <summary>
    /// Each aixf match is replaced by the split character plus the lowercased match. The final Trim
    /// and Trim(split) remove the separator a match at the very start would leave.
    /// </summary>
    public static string FromCamelCase(string value, char split)
    {
        Regex regex1 = new Regex(ResourceKeys.aixf());
        return regex1.Replace(value, delegate (Match m)
        {
            return split.ToString() + m.Value.ToLower();
        }
        ).Trim().Trim(split);
    }
    public static string FirstLower(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }
        return value.Substring(0, 1).ToLower() + value.Substring(1);
    }
    public static string FirstUpper(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }
        return value.Substring(0, 1).ToUpper() + value.Substring(1);
    }
    public static int StrLength(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return 0;
        }
        return str.Length;
    }
    /// <summary>
    /// Unlike the other members this is an instance method, so it needs a StringUtil object.
    /// </summary>
    public string Join(string split, params string[] list)
    {
        return string.Join(split, list);
    }
    public static string GetLineSeparator()
    {
        return System.Environment.NewLine;
    }
    public static string GetEscapeN()
    {
        return ResourceKeys.ahyd();
    }
    public static string GetEscapeR()
    {
        return ResourceKeys.ahyc();
    }
    public static string GetEscapeT()
    {
        return ResourceKeys.aizq();
    }
    public static string GetDoubleQuote()
    {
        return ResourceKeys.aiww();
    }
    /// <summary>
    /// Rewrites each named placeholder (aiyn + key + ahoy) into a positional one numbered by the
    /// key's enumeration order, then calls string.Format with the values in that order. An empty or
    /// null paramList returns str untouched.
    /// </summary>
    public static string HashFormat(string str, ZmHash paramList)
    {
        if (paramList == null || paramList.Count <= 0)
        {
            return str;
        }
        object[] linestrs = new object[paramList.Count];
        var strfmt = str;
        int linei = 0;
        foreach (string key in paramList.Keys)
        {
            strfmt = strfmt.Replace(ResourceKeys.aiyn() + key + ResourceKeys.ahoy(), ResourceKeys.aiyn() + linei + ResourceKeys.ahoy());
            linestrs[linei] = paramList[key];
            linei++;
        }
        // The rewritten string must be a valid composite format string, or string.Format throws
        // FormatException.
        return string.Format(strfmt, linestrs);

    }
    /// <summary>
    /// Appends each following value between wrapBegin and wrapEnd after the first value, joined
    /// with ahpr. A null value contributes nothing between its wrappers, and with no following
    /// values only the first value's text is returned.
    /// </summary>
    public static string JoinWrapValue(object firstValue, string wrapBegin, string wrapEnd, params object[] nextValueList)
    {
        string first = firstValue?.ToString() ?? ResourceKeys.ahpr();
        if (nextValueList == null || nextValueList.Length == 0)
        {
            return first;
        }
        ZmStringList list = new ZmStringList();
        foreach (var nextValue in nextValueList)
        {
            list.Add(wrapBegin + nextValue?.ToString() + wrapEnd);
        }
        return first + list.Join(ResourceKeys.ahpr());
    }
    /// <summary>
    /// Joins the first value and each following value with split, turning nulls into ahpr. With no
    /// following values only the first value's text is returned, with no separator.
    /// </summary>
    public static string JoinSplitValue(object firstValue, string split, params object[] nextValueList)
    {
        string first = firstValue?.ToString() ?? ResourceKeys.ahpr();
        if (nextValueList == null || nextValueList.Length == 0)
        {
            return first;
        }
        ZmStringList list = new ZmStringList();
        foreach (var nextValue in nextValueList)
        {
            list.Add(nextValue?.ToString() ?? ResourceKeys.ahpr());
        }
        return first + split + list.Join(split);
    }
    /// <summary>
    /// Exercises several helpers on akcx and discards the results, so only an exception would
    /// surface.
    /// </summary>
    internal static void RunSelfCheck()
    {
        var str = ResourceKeys.akcx();
        StringUtil.SubStartEndIndexString(str, -2, 0);
        StringUtil.SubStartEndIndexString(str, 2, -2);
        StringUtil.SubString(str, -1, 1);
        StringUtil.GetRandomChar(str);
    }
    public static byte[] HexStringToByteArray(string str)
    {
        // Removes every aiym occurrence and then, for odd lengths, appends one aiym so the
        // characters pair up. Each pair is parsed as base-16, e.g. "1F" gives 31, and an invalid
        // digit throws FormatException.
        str = str.Replace(ResourceKeys.aiym(), ResourceKeys.ahpr());
        if (str.Length % 2 != 0)
        {
            str += ResourceKeys.aiym();
        }
        byte[] bytes = new byte[str.Length / 2];
        for (int i = 0; i < bytes.Length; i++)
        {
            bytes[i] = Convert.ToByte(str.Substring(i * 2, 2), 16);
        }
        return bytes;
    }
    public static string ByteArrayToHexString(byte[] bytes)
    {
        // BitConverter.ToString writes uppercase pairs separated by hyphens, such as "1F-A0"; each
        // ahpo occurrence is then replaced with ahpr.
        return BitConverter.ToString(bytes).Replace(ResourceKeys.ahpo(), ResourceKeys.ahpr());
    }
    public static string PreAddStrNotEmpty(string str, string addStr)
    {
        // Null or empty input returns ahpr instead of addStr alone, so the prefix never appears
        // without content.
        if (IsNullOrEmpty(str))
        {
            return ResourceKeys.ahpr();
        }
        return addStr + str;
    }
}
