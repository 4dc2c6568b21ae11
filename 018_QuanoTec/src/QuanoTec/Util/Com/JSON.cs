/*
 * Builds JSON objects as a string-keyed dictionary and writes result replies to a ZmActiveContext.
 * Each instance Add method goes through Dictionary.Add and returns this for chaining, so a
 * repeated key throws instead of overwriting. The static WriteResponse overloads fill in defaults
 * and funnel into full forms that put a result flag first, then an optional message, body and
 * page. The hash-based forms serialise a ZmHash with JsonHelper.HashToJson and write it directly.
 * The JSON-based forms call WriteJsonResponse, which picks a raw JSON or a framed text reply from
 * the request content type. FromDataTable turns table rows into a ZmHashList for those hash
 * writers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Text;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;

namespace QuanoTec.Util.Com {
  public class JSON : Dictionary<string, object> {
    // 手工拼 JSON 用的符号，例：[["id1","id2"],["A(x)","B"]]
    internal const string ArrayStart = "[";
    internal const string ArrayEnd = "]";
    internal const string Separator = ",";
    internal const string StringValueMark = "\"";
    // 隐藏字符串：返回自身键名
    internal const string DateArray = "DateArray";
    #region AddAll
    /// <summary>
    /// Copies pairs in index order; a key already present throws, a null key throws from
    /// Dictionary.Add, and a key with several values contributes the comma-joined value that
    /// NameValueCollection's indexer returns.
    /// </summary>
    internal JSON AddAll(NameValueCollection collection) {
      for (int i = 0; i < collection.Count; i++) {
        AddString(collection.Keys[i], collection[i]);
      }
      return this;
    }
    #endregion
    internal JSON AddObject(string key, JSON value) {
      // Null or empty keys are silently skipped here and in AddArray, unlike the other Add
      // methods, where a null key throws and an empty key is stored.
      if (!string.IsNullOrEmpty(key) == true) {
        Add(key, value);
      }
      return this;
    }
    internal JSON AddArray(string key, List<JSON> value) {
      if (!string.IsNullOrEmpty(key) == true) {
        Add(key, value);
      }
      return this;
    }
    #region AddNullableDate
    internal JSON AddNullableDate(string key, DateTime? nullable) {
      // Boxing a null DateTime? stores a null object under the key.
      Add(key, nullable);
      return this;
    }
    #endregion
    #region AddBool
    internal JSON AddBool(string key, bool b) {
      Add(key, b);
      return this;
    }
    #endregion
    #region AddNullableUInt
    internal JSON AddNullableUInt(string key, uint? nullable) {
      Add(key, nullable);
      return this;
    }
    #endregion
    #region AddDate
    internal JSON AddDate(string key, DateTime value) {
      Add(key, value);
      return this;
    }
    #endregion
    #region AddDecimal
    internal JSON AddDecimal(string key, decimal value) {
      Add(key, value);
      return this;
    }
    #endregion
    #region AddEnum
    internal JSON AddEnum(string key, Enum value) {
      // Stores the enum's name, not its number; a [Flags] combination becomes a comma-separated
      // list of names, and a null value throws NullReferenceException.
      Add(key, value.ToString());
      return this;
    }
    #endregion
    #region AddInt
    internal JSON AddInt(string key, int value) {
      Add(key, value);
      return this;
    }
    #endregion
    #region AddString
    internal JSON AddString(string key, string value) {
      Add(key, value);
      return this;
    }
    #endregion
    #region AddUInt
    internal JSON AddUInt(string key, uint value) {
      Add(key, value);
      return this;
    }
    #endregion
    #region AddStringFlag
    internal JSON AddStringFlag(string key, string value, bool b) {
      Add(key, value);
      return this;
    }
    #endregion
    #region 输出json数据
    #region 无结果信息
    /// <summary>
    /// 响应客户端，JSON方式返回，只带result键值对
    /// </summary>
    internal static void WriteResponse(ZmActiveContext context, bool result) {
      // With a null results string and empty message and page, WriteResponseFlagged adds only the
      // result key, so the reply carries that key and nothing else.
      WriteResponseFlagged(context, result, string.Empty, null, false, string.Empty);
    }
    #endregion
    #region 简化重载
    #region hash
    internal static void WriteResponseWithData(ZmActiveContext context, bool result, JSON jsBody) {
      WriteResponseJson(context, result, string.Empty, jsBody, string.Empty);
    }
    internal static void WriteResponseWithHash(ZmActiveContext context, bool result, ZmHash results) {
      WriteResponseHash(context, result, string.Empty, results, string.Empty);
    }
    internal static void WriteResponseWithList(ZmActiveContext context, bool result, ZmHashList resultlist) {
      WriteResponseList(context, result, string.Empty, resultlist, string.Empty);
    }
    /// <summary>
    /// The last argument fills the page slot, not the message slot.
    /// </summary>
    internal static void WriteResponseWithDataMessage(ZmActiveContext context, bool result, JSON jsBody, string page) {
      WriteResponseJson(context, result, string.Empty, jsBody, page);
    }
    #endregion
    #region string
    internal static void WriteResponseWithMessage(ZmActiveContext context, bool result, string msg) {
      WriteResponseFlagged(context, result, msg, null, false, string.Empty);
    }
    internal static void WriteResponseWithBuilder(ZmActiveContext context, bool result, StringBuilder msg) {
      // The builder is converted first, so a null builder throws before anything is written.
      WriteResponseFlagged(context, result, msg.ToString(), null, false, string.Empty);
    }
    internal static void WriteResponseWithMessageAndCode(ZmActiveContext context, bool result, string msg, string page) {
      WriteResponseFlagged(context, result, msg, null, false, page);
    }
    #endregion
    #endregion
    #region 完整重载
    #region hash
    internal static void WriteResponseWithMessageData(ZmActiveContext context, bool result, string msg, JSON jsBody) {
      WriteResponseJson(context, result, msg, jsBody, string.Empty);
    }
    /// <summary>
    /// Keys go in a fixed order: result, then message, body and page, each only when present. An
    /// empty message or page is dropped, but a non-null body is kept even if empty. Example:
    /// result=true, msg="", body=null, page="2" gives only the result and page keys.
    /// </summary>
    internal static void WriteResponseHash(ZmActiveContext context, bool result, string msg, ZmHash jshBody, string page) {
      ZmHash zmhash = new ZmHash();
      zmhash.Add(ResourceKeys.angr(), result);
      if (!string.IsNullOrEmpty(msg)) {
        zmhash.Add(ResourceKeys.anik(), msg);
      }
      if (jshBody != null) {
        zmhash.Add(ResourceKeys.anil(), jshBody);
      }
      if (!string.IsNullOrEmpty(page)) {
        zmhash.Add(ResourceKeys.anim(), page);
      }
      // Written straight through ResponseWriteJson, so hash-based replies bypass the content-type
      // branch in WriteJsonResponse.
      string value = JsonHelper.HashToJson(zmhash);
      context.Request.ResponseWriteJson(value);
    }
    /// <summary>
    /// Same shape as WriteResponseHash but takes any body object and leaves its serialisation to
    /// HashToJson.
    /// </summary>
    internal static void WriteResponseObject(ZmActiveContext context, bool result, string msg, object body, string page) {
      ZmHash zmhash = new ZmHash();
      zmhash.Add(ResourceKeys.angr(), result);
      if (!string.IsNullOrEmpty(msg)) {
        zmhash.Add(ResourceKeys.anik(), msg);
      }
      if (body != null) {
        zmhash.Add(ResourceKeys.anil(), body);
      }
      if (!string.IsNullOrEmpty(page)) {
        zmhash.Add(ResourceKeys.anim(), page);
      }
      string value = JsonHelper.HashToJson(zmhash);
      context.Request.ResponseWriteJson(value);
    }
    internal static void WriteResponseList(ZmActiveContext context, bool result, string msg, ZmHashList jslBody, string page) {
      ZmHash zmhash = new ZmHash();
      zmhash.Add(ResourceKeys.angr(), result);
      if (!string.IsNullOrEmpty(msg)) {
        zmhash.Add(ResourceKeys.anik(), msg);
      }
      if (jslBody != null) {
        zmhash.Add(ResourceKeys.anil(), jslBody);
      }
      if (!string.IsNullOrEmpty(page)) {
        zmhash.Add(ResourceKeys.anim(), page);
      }
      string value = JsonHelper.HashToJson(zmhash);
      context.Request.ResponseWriteJson(value);
    }
    /// <summary>
    /// The same four optional keys as the hash form, but output goes through WriteJsonResponse and
    /// its content-type check.
    /// </summary>
    internal static void WriteResponseJson(ZmActiveContext context, bool result, string msg, JSON jsBody, string page) {
      JSON json = new JSON();
      json.AddBool(ResourceKeys.angr(), result);
      if (!string.IsNullOrEmpty(msg)) {
        json.AddString(ResourceKeys.anik(), msg);
      }
      if (jsBody != null) {
        json.AddObject(ResourceKeys.anil(), jsBody);
      }
      if (!string.IsNullOrEmpty(page)) {
        json.AddString(ResourceKeys.anim(), page);
      }
      json.WriteJsonResponse(context);
    }
    internal static void WriteResponseJsonList(ZmActiveContext context, bool result, string msg, List<JSON> jslBody, string page) {
      JSON json = new JSON();
      json.AddBool(ResourceKeys.angr(), result);
      if (!string.IsNullOrEmpty(msg)) {
        json.AddString(ResourceKeys.anik(), msg);
      }
      if (jslBody != null) {
        json.AddArray(ResourceKeys.anil(), jslBody);
      }
      if (!string.IsNullOrEmpty(page)) {
        json.AddString(ResourceKeys.anim(), page);
      }
      json.WriteJsonResponse(context);
    }
    #endregion
    #region string
    internal static void WriteResponseFlagged(ZmActiveContext context, bool result, string msg, string results, bool encode, string page) {
      JSON json = new JSON();
      json.AddBool(ResourceKeys.angr(), result);
      if (!string.IsNullOrEmpty(msg)) {
        json.AddString(ResourceKeys.anik(), msg);
      }
      // Only a null results string is skipped, so an empty string still produces a body key with
      // an empty value.
      if (results != null) {
        json.AddStringFlag(ResourceKeys.anil(), results, encode);
      }
      if (!string.IsNullOrEmpty(page)) {
        json.AddString(ResourceKeys.anim(), page);
      }
      json.WriteJsonResponse(context);
    }
    #endregion
    #endregion
    #endregion
    #region ToJsonString
    internal string ToJsonString() {
      return JsonHelper.ObjectToJson<JSON>(this);
    }
    #endregion
    #region StringBuilder AppendJsonTo
    /// <summary>
    /// The builder is passed by ref but only appended to, so the caller's builder receives the
    /// text.
    /// </summary>
    internal void AppendJsonTo(ref StringBuilder sb) {
      string jsonFromHash = JsonHelper.ObjectToJson<JSON>(this);
      sb.Append(jsonFromHash);
    }
    #endregion
    #region ZmActiveContext WriteJsonResponse
    internal void WriteJsonResponse(ZmActiveContext context) {
      string jsonFromHash;
      // The content type is null-checked before it is lowercased, which makes the marker test
      // case-insensitive. On a match, the reply is plain JSON with a resource-defined content
      // type; otherwise, the JSON is framed between two resource strings and written as text.
      if (context.Request.GetContentType() != null && context.Request.GetContentType().ToLower().Contains(ResourceKeys.akfr())) {
        context.Response.ContentType = ResourceKeys.akmt();
        jsonFromHash = this.ToJsonString();
        context.Request.ResponseWriteJson(jsonFromHash);
        return;
      }
      context.Request.QueryHeaderString(ResourceKeys.allf());
      string text = ResourceKeys.aiwz() + JsonHelper.ObjectToJson<JSON>(this) + ResourceKeys.aixb();
      context.Request.ResponseWriteText(text);
    }
    #endregion
    #region DataTable FromDataTable
    /// <summary>
    /// Each row becomes one ZmHash keyed by column name in column order, with cell values as
    /// stored, so DBNull cells remain DBNull. A null or empty table yields an empty list, never
    /// null.
    /// </summary>
    internal static ZmHashList FromDataTable(DataTable dt) {
      ZmHashList zmHashList = new ZmHashList();
      if (dt != null && dt.Rows.Count > 0) {
        foreach (DataRow dataRow in dt.Rows) {
          ZmHash zmHash = new ZmHash();
          foreach (DataColumn dataColumn in dt.Columns) {
            zmHash.Add(dataColumn.ColumnName, dataRow[dataColumn.ColumnName]);
          }
          zmHashList.Add(zmHash);
        }
      }
      return zmHashList;
    }
    #endregion
  }
}
