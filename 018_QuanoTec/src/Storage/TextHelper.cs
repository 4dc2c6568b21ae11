/*
 * Static string helpers for the storage layer, plus a JSON-to-model mapper. The marker and
 * separator methods swap resource-defined substrings, and TrimSuffix strips a trailing marked
 * block located by FindSuffixStart. BuildLikeConditions builds SQL condition text for each listed
 * column. It escapes LIKE wildcards through EscapeLikeLiteral, and for input with no character
 * above 255 it adds case variants and a per-character initial filter from BuildPinyinInitialFilter
 * and its two range tables. JsonModelMapper moves data between parsed JSON, BasicModelBase models
 * and ZmHash containers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Storage;

#pragma warning disable

/// <summary>
/// 字符串处理
/// </summary>
internal static class TextHelper {
  /// <param name="var"> </param>
  /// <returns> </returns>
  internal static string NormalizeSeparators(string var) {
    if (string.IsNullOrEmpty(var)) {
      return string.Empty;
    } 
    // The two replacements run in sequence, so text produced by the first can be matched by the
    // second.
    return var.Replace(Core2.ResourceKeys.ahyc(), Core2.ResourceKeys.akaf()).Replace(Core2.ResourceKeys.ahyd(), Core2.ResourceKeys.akag());
  }
  
  /// <param name="text"> </param>
  /// <returns> </returns>
  internal static string ReplaceMarkerOne(string text) {
    if (string.IsNullOrEmpty(text)) {
      return string.Empty;
    } 
    return text.Replace(Core2.ResourceKeys.aiww(), Core2.ResourceKeys.akah());
  }

  /// <param name="text"> </param>
  /// <returns> </returns>
  internal static string ReplaceMarkerTwo(string text) {
    if (string.IsNullOrEmpty(text)) {
      return string.Empty;
    } 
    return text.Replace(Core2.ResourceKeys.aiyr(), Core2.ResourceKeys.akai());
  }

  /// <summary>
  /// 符合结尾格式的返回其起始序号，否则返回-1
  /// </summary>
  /// <param name="ss"> </param>
  /// <returns> </returns>
  private static int FindSuffixStart(string ss) {
    // Both markers are located by their last occurrence.
    int p = ss.LastIndexOf(Core2.ResourceKeys.akaj());
    int e = ss.LastIndexOf(Core2.ResourceKeys.akak());

    // The block is accepted only when the end marker starts exactly four characters from the end,
    // comes after the start marker, and the trimmed text from p + 3 up to it equals the expected
    // resource value.
    if (e > p && e == ss.Length - 4 && (ss.Substring(p + 3, e - p - 3)).Trim() == Core2.ResourceKeys.akal()) {
      return p;
    }
    return -1;
  }

  /// <param name="ss"> </param>
  /// <returns> </returns>
  internal static string TrimSuffix(string ss) {
    // The input is trimmed before the search, so trailing whitespace does not hide the suffix;
    // null and empty come back unchanged.
    if (!string.IsNullOrEmpty(ss)) {
      ss = ss.Trim();
      int p = FindSuffixStart(ss);
      // A block starting at index 0 means the whole string is the marked block, so nothing is
      // left.
      if (p == 0) {
        return string.Empty;
      }
      if (p > -1) {
        ss = ss.Substring(0, p);
      }
    }
    return ss;
  }

  /// <summary>
  /// 检查字符串是否不是32位
  /// </summary>
  /// <param name="ss"> </param>
  /// <returns> </returns>
  internal static bool IsNotThirtyTwoChars(string ss) {
    // Null gives false; otherwise the length after trimming is compared with 32.
    return ss != null && ss.Trim().Length != 32;
  }

  internal static bool IsNullOrBlank(string text) {
    if (text == null || text.Trim().Length == 0) {
      return true;
    }
    return false;
  }
  
  /// <summary>
  /// str must not be null. Counts width rather than characters: ideographs U+4E00 to U+9FA5 and
  /// hiragana count 2, and anything else counts 1.
  /// </summary>
  internal static string TruncateByWidth(string str, int maxLen) {
    int byteLen = 0;
    char[] charAry = str.ToCharArray();
    StringBuilder result = new StringBuilder(string.Empty);
    for (int i = 0; i < charAry.Length; i++) {
      result.Append(charAry[i].ToString());
      if ((
                  (charAry[i] >= '\u4e00') && (charAry[i] <= '\u9fa5')) || //一~龥
          ((charAry[i] >= '\u3040') && (charAry[i] <= '\u309f'))) //平假名
      {
        byteLen += 2;
      } else {
        byteLen += 1;
      }
      // Each character is appended before the check, so the kept width can pass maxLen by one;
      // e.g. maxLen 5 with four ideographs keeps three (widths 2, 4, 6).
      if (byteLen >= maxLen) {
        break;
      }
    }
    // The resource suffix is appended only when characters were cut.
    if (!str.Equals(result.ToString())) {
      result.Append(Core2.ResourceKeys.akam());
    }
    return result.ToString();
  }

  internal static string TrimOrNull(string param) {
    if (param != null) {
      return param.Trim();
    }
    return param;
  }
  
  /// <summary>
  /// Unlike the other marker methods there is no null guard, so null input throws.
  /// </summary>
  internal static string ReplaceMarkerFour(string _userinput) {
    return _userinput.Replace(Core2.ResourceKeys.aiyr(), Core2.ResourceKeys.akan());
  }
  
  /// <summary>
  /// The two LIKE wildcards; BuildLikeConditions checks for them to decide whether escaping is
  /// needed.
  /// </summary>
  internal static char[]      LikeWildcardChars              = new char[] { '%', '_' };
  // sql 查询参数转义
  private static   string[] LikeEscapes = new string[] { Core2.ResourceKeys.akaw(), Core2.ResourceKeys.akax(), Core2.ResourceKeys.akay() };

  /// <summary>
  /// Null becomes empty; input with no backslash, % or _ is returned as the same instance without
  /// allocating a builder.
  /// </summary>
  private static string EscapeLikeLiteral(string source) {
    if (source == null) {
      return string.Empty;
    }

    StringBuilder bufSqlLiteral = null;
    int startPos = 0;
    int len = source.Length;
    int charsToAppend = 0;
    int litIndex;
    string result;
        
    for (int i = 0; i < len; i++) {
      char c = source[i];
      // Backslash, % and _ select entries 0, 1 and 2 of LikeEscapes; every other character is
      // skipped here and copied later as part of a run.
      switch (c) {
        case '\\':
        {
          litIndex = 0;    
          break;
        }
        case ('%'):
        {
          litIndex = 1;
          break;
        }
        case ('_'):
        {
          litIndex = 2;
          break;
        }
        default:
        {
          continue;
        }
      }

      if (bufSqlLiteral == null) {
        bufSqlLiteral = new StringBuilder();
      }
    
      // Copies the plain run before the special character, then its escape; e.g. "a%b" becomes "a"
      // + LikeEscapes[1] + "b".
      bufSqlLiteral.Append(source.Substring(startPos, i - startPos));
      bufSqlLiteral.Append(LikeEscapes[litIndex]);
      startPos = i + 1;
      charsToAppend++;
    }
  
    if (charsToAppend == 0) {
      return source;
    }

    if (startPos < len) {
      bufSqlLiteral.Append(source.Substring(startPos, len - startPos));
    }
    result = bufSqlLiteral.ToString();
    bufSqlLiteral.Length = 0;
    return result;
  }

  /// <summary>
  ///  将输入的关键词转换成查询条件
  /// </summary>
  /// <param name="fields">条件依据的列名，可以同时存在多列，列名之间用“，”分隔</param>
  /// <param name="_userinput"> </param>
  /// <param name="escapeChar">转义字符，默认为'%'，此时将'_'、'%' 转义。</param>
  /// <returns> </returns>
  internal static string BuildLikeConditions(string fields, string _userinput, char escapeChar = '%') {
    // Neither fields nor _userinput may be null; the result has one condition per field, joined by
    // the resource separator.
    string strand = Core2.ResourceKeys.akao();
    //是否含有中文
    bool hasChinese = false;
    // Any character above 255 selects the single-pattern formats, which have no case or initial
    // variants.
    foreach (char c in _userinput) {
      //#区分中文的方法
      if (c > 255) {
        hasChinese = true;
        break;
      }
    }

    // Column names are split on the ASCII comma only.
    string[] fd_array = fields.Split(',');
    string ret = string.Empty;
    // The marker replacement runs before the wildcard check, so escaping sees the replaced text.
    _userinput = ReplaceMarkerFour(_userinput);
    foreach (string field in fd_array) {
      if (ret != string.Empty) {
        ret += strand;  //and 
      }

      // Escaping happens only with the default '%' and only when % or _ is present; otherwise
      // escapeChar is passed as the last format argument and the input is used unescaped.
      if (escapeChar == '%') {
        if (_userinput.IndexOfAny(LikeWildcardChars) != -1) {
           
          string escaped = EscapeLikeLiteral(_userinput);
          if (hasChinese) {
            ret += string.Format(Core2.ResourceKeys.akap(), field, escaped); 
          } else {
            ret += string.Format(Core2.ResourceKeys.akaq(), field,
                                 escaped.ToUpper(),
                                 escaped.ToLower(),
                                 BuildPinyinInitialFilter(field, escaped));
          }
           
        } else {
          ret += hasChinese ? 
                   string.Format(Core2.ResourceKeys.akas(), field, _userinput, escapeChar) : 
                   string.Format(Core2.ResourceKeys.akar(), field, _userinput.ToUpper(),
                                _userinput.ToLower(), BuildPinyinInitialFilter(field, _userinput), escapeChar);
        }
      } else {
        ret += hasChinese ? 
                 string.Format(Core2.ResourceKeys.akas(), field, _userinput, escapeChar) : 
                 string.Format(Core2.ResourceKeys.akar(), field, _userinput.ToUpper(), 
                              _userinput.ToLower(), BuildPinyinInitialFilter(field, _userinput), escapeChar);
      }
    }    
    return ret;
  }

  internal static string BuildPinyinInitialFilter(string column, string _userinput) {
    System.Text.StringBuilder buff = new System.Text.StringBuilder(1024);
    int pos = 1;
    foreach (char c in _userinput) {
      //and
      if (pos > 1) {
        buff.Append(Core2.ResourceKeys.akat());
      }
      // Letters of either case map to indexes 0 to 25; digits, symbols and ideographs fall outside
      // that range and use the first range pair.
      int i = (char.ToUpper(c) - 'A');

      string s, s2;
      if (i >= 0 && i < 26) {
        s = InitialRangeStart[i];
        s2 = InitialRangeEnd[i];
      } else {
        s = InitialRangeStart[0];
        s2 = InitialRangeEnd[0];
      }
      // pos is the one-based character position, so "ab" yields two terms, for positions 1 and 2,
      // joined by the resource separator.
      string format = string.Format(Core2.ResourceKeys.akau(), column, pos, 1);
      buff.AppendFormat(Core2.ResourceKeys.akav(), format, s, s2);
      pos++;
    }
    return buff.ToString();
  }
  /// <summary>
  /// Range start values indexed by letter; the table must keep 26 entries to match the index check
  /// above.
  /// </summary>
  private static string[] InitialRangeStart = new string[]{
                                      Core2.ResourceKeys.akaz(), Core2.ResourceKeys.akba(), Core2.ResourceKeys.akbb(), Core2.ResourceKeys.akbc(), Core2.ResourceKeys.akbd(), Core2.ResourceKeys.akbe(), Core2.ResourceKeys.akbf(),
                                      Core2.ResourceKeys.akbg(), Core2.ResourceKeys.akbh(), Core2.ResourceKeys.akbh(), Core2.ResourceKeys.akbi(), Core2.ResourceKeys.akbj(), Core2.ResourceKeys.akbk(), Core2.ResourceKeys.akbl(), Core2.ResourceKeys.akbm(),
                                      Core2.ResourceKeys.akbn(), Core2.ResourceKeys.akbo(), Core2.ResourceKeys.akbp(), Core2.ResourceKeys.akbq(), Core2.ResourceKeys.akbr(), Core2.ResourceKeys.akbs(), Core2.ResourceKeys.akbs(), Core2.ResourceKeys.akbs(),
                                      Core2.ResourceKeys.akbt(), Core2.ResourceKeys.akbu(), Core2.ResourceKeys.akbv()
  };
  private static string[] InitialRangeEnd = new string[]{
                                      Core2.ResourceKeys.akbw(), Core2.ResourceKeys.akbx(), Core2.ResourceKeys.akby(), Core2.ResourceKeys.akbz(), Core2.ResourceKeys.akca(), Core2.ResourceKeys.akcb(), Core2.ResourceKeys.akcc(),
                                      Core2.ResourceKeys.akcd(), Core2.ResourceKeys.akaz(), Core2.ResourceKeys.akce(), Core2.ResourceKeys.akcf(), Core2.ResourceKeys.akcg(), Core2.ResourceKeys.akch(), Core2.ResourceKeys.akci(), Core2.ResourceKeys.akcj(),
                                      Core2.ResourceKeys.akck(), Core2.ResourceKeys.akcl(), Core2.ResourceKeys.akcm(), Core2.ResourceKeys.akcn(), Core2.ResourceKeys.akco(), Core2.ResourceKeys.akaz(), Core2.ResourceKeys.akaz(), Core2.ResourceKeys.akcp(),
                                      Core2.ResourceKeys.akcq(), Core2.ResourceKeys.akcr(), Core2.ResourceKeys.akcs()
  };
  
  /// <summary>
  /// 首字母大写
  /// </summary>
  /// <param name="mStr"></param>
  /// <returns></returns>
  internal static string CapitalizeFirst(string mStr) {
    if (string.IsNullOrEmpty(mStr)) {
      return mStr;
    }
    // Only the first character changes; e.g. "name" becomes "Name". Null and empty come back
    // unchanged.
    return mStr[0].ToString().ToUpper() + mStr.Substring(1);
  }
  /// <summary>
  /// 首字母小写
  /// </summary>
  /// <param name="mStr"></param>
  /// <returns></returns>
  internal static string DecapitalizeFirst(string mStr) {
    if (string.IsNullOrEmpty(mStr)) {
      return mStr;
    }
    return mStr[0].ToString().ToLower() + mStr.Substring(1);
  }

}

/// <summary>
/// JSON 序列化反序列化类
/// </summary>
internal class JsonModelMapper {

  /// <summary>
  /// JSON 反序列化对象
  /// </summary>
  /// <param name="obj"> </param>
  /// <param name="jsonString"> </param>
  /// <returns> </returns>
  internal static bool FillModelFromJson(QuanoTec.Sys.Model.BasicModelBase obj,string jsonString) {
    // Returns false when the root is not a JSON object; malformed text throws from
    // JsonDocument.Parse.
    var jsonElement = JsonDocument.Parse(jsonString).RootElement;
    if (jsonElement.ValueKind != JsonValueKind.Object)
    {
      return false;
    }
    TextJsonGetData textJsonGetData = new TextJsonGetData();
    textJsonGetData.RootElement = jsonElement;
    obj.ReadData(textJsonGetData);

    return true;
  }
  /// <summary>
  /// JSON 反序列化对象列表
  /// </summary>
  /// <param name="list"> </param>
  /// <param name="jsonString"> </param>
  /// <typeparam name="T"> </typeparam>
  /// <returns> </returns>
  internal static bool FillModelListFromJson<T>(List<T> list, string jsonString) where T:BasicModelBase,new() {
    // A root that is not an array returns false without touching list; otherwise each element
    // becomes a new T, read through its own TextJsonGetData, and is appended.
    var jsonElement = JsonDocument.Parse(jsonString).RootElement;
    if (jsonElement.ValueKind != JsonValueKind.Array)
    {
      return false;
    }
    foreach (var  e in jsonElement.EnumerateArray())
    {
      T obj = new T();
      TextJsonGetData textJsonGetData = new TextJsonGetData();
      textJsonGetData.RootElement = e;
      obj.ReadData(textJsonGetData);
      list.Add(obj);
    }
    return true;
  }

  /// <summary>
  /// A null or empty list gives an empty ZmHashList; otherwise each model writes itself into a
  /// fresh ZmHash.
  /// </summary>
  internal static Object ToHashList<T>(List<T> list) where T:BasicModelBase {
    ZmHashList zmHashList = new ZmHashList();
    if (list != null && list.Count > 0)
    {
      foreach (var o in list)
      {
        BasicModelBase model = (BasicModelBase)o;
        ZmHash zmHash= new ZmHash();
        model.WriteData(zmHash);
        zmHashList.Add(zmHash);
      }
    }

    return zmHashList;
  }
  
  internal static ZmHash ToHash(QuanoTec.Sys.Model.BasicModelBase obj) { 
    ZmHash zmHash= new ZmHash();
    obj.WriteData(zmHash);
    return zmHash;
  }
}
