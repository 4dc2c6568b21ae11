/*
 * Converts between JSON text and untyped dictionaries with System.Text.Json. JsonToHash parses an
 * object into a Dictionary<string, object> whose values are nested dictionaries, lists of
 * dictionaries, bools, nulls, longs, decimals or strings. The writers serialize back with indented
 * output and an encoder that leaves Basic Latin and CJK ideographs unescaped. The IDictionary
 * overloads copy an existing dictionary tree into the same shape.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;

#nullable disable

namespace QuanoTec.UpgradeCommon
{
    public class JsonHelper
    {

        public static string ObjectToJson<T>(T t)
        {
            //https://learn.microsoft.com/zh-cn/dotnet/standard/serialization/system-text-json/character-encoding

            return JsonSerializer.Serialize(t, GetSerializerOption());
        }

        public static JsonSerializerOptions GetSerializerOption()
        {
            JsonSerializerOptions op = new JsonSerializerOptions();
            // 用 UnicodeRanges.BasicLatin 和 UnicodeRanges.CjkUnifiedIdeographs 表示需要支持的字符
            op.Encoder = JavaScriptEncoder.Create(UnicodeRanges.BasicLatin, UnicodeRanges.CjkUnifiedIdeographs);
            // 美化输出
            op.WriteIndented = true;
            return op;
        }
        public static T JsonToObject<T>(string strJson)
        {
            return JsonSerializer.Deserialize<T>(strJson, GetSerializerOption());
        }

        internal static List<Dictionary<string, object>> JsonToHashList(string strJson)
        {
            List<Dictionary<string, object>> hashList = new List<Dictionary<string, object>>();

            if (!string.IsNullOrEmpty(strJson))
            {

                // A null or empty string, or a root that is not an array, gives an empty list.
                // Invalid JSON makes Parse throw JsonException.
                JsonElement je = JsonDocument.Parse(strJson).RootElement;
                if (je.ValueKind == JsonValueKind.Array)
                {
                    DicToHashList(je.EnumerateArray(), hashList);

                }
            }
            return hashList;
        }


        internal static void DicToHashList(JsonElement.ArrayEnumerator list, List<Dictionary<string, object>> hashlist)
        {
            foreach (JsonElement jitem in list)
            {
                // Only object elements are kept: [{"a":1}, 2, "x"] becomes a one-item list, so
                // arrays of plain strings or numbers end up empty.
                if (jitem.ValueKind != JsonValueKind.Object)
                {
                    continue;
                }
                Dictionary<string, object> hash = new Dictionary<string, object>();
                DicToHash(jitem.EnumerateObject(), hash);

                hashlist.Add(hash);
            }
        }

        public static Dictionary<string, object> JsonToHash(string strJson)
        {
            // The root must be a JSON object. For any other root kind, EnumerateObject throws
            // InvalidOperationException.
            JsonElement je = JsonDocument.Parse(strJson).RootElement;
            Dictionary<string, object> hash = new Dictionary<string, object>();
            DicToHash(je.EnumerateObject(), hash);

            return hash;
        }

        internal static void DicToHash(JsonElement.ObjectEnumerator shash, Dictionary<string, object> hash)
        {
            foreach (JsonProperty jp in shash)
            {
                string key = jp.Name;

                JsonElement val = jp.Value;
                if (val.ValueKind == JsonValueKind.Object)
                {
                    Dictionary<string, object> cdic = new Dictionary<string, object>();
                    DicToHash(val.EnumerateObject(), cdic);
                    // Add throws ArgumentException on a repeated property name, because
                    // JsonDocument keeps duplicate properties.
                    hash.Add(key, cdic);
                }
                else if (val.ValueKind == JsonValueKind.Array)
                {
                    List<Dictionary<string, object>> hashlist = new List<Dictionary<string, object>>();
                    DicToHashList(val.EnumerateArray(), hashlist);
                    hash.Add(key, hashlist);
                }
                else if (val.ValueKind == JsonValueKind.False)
                {
                    hash.Add(key, false);
                }
                else if (val.ValueKind == JsonValueKind.True)
                {
                    hash.Add(key, true);
                }
                else if (val.ValueKind == JsonValueKind.Null || val.ValueKind == JsonValueKind.Undefined)
                {
                    hash.Add(key, null);
                }
                else if (val.ValueKind == JsonValueKind.Number)
                {
                    // A number whose raw text contains a decimal point becomes a decimal; any
                    // other number becomes a long. So 3 gives 3L and 3.5 gives 3.5m.
                    if (val.GetRawText().Contains("."))
                    {
                        hash.Add(key, val.GetDecimal());
                    }
                    else
                    {
                        hash.Add(key, val.GetInt64());
                    }
                }
                else
                {
                    // The only kind left here is String, which is read as its unescaped text.
                    hash.Add(key, val.GetString());
                }

            }
        }

        /// <summary>
        /// Nested IDictionary values are copied into new Dictionary instances. Any IList, arrays
        /// included, keeps only its dictionary items. Every other value is stored as it is.
        /// </summary>
        internal static void DicToHash(IDictionary<string, object> shash, Dictionary<string, object> hash)
        {
            foreach (string key in shash.Keys)
            {
                object val = shash[key];
                if (val is IDictionary<string, object>)
                {
                    //如果是DICTIONARY
                    IDictionary<string, object> dic = (val as IDictionary<string, object>);
                    Dictionary<string, object> cdic = new Dictionary<string, object>();
                    DicToHash(dic, cdic);
                    hash.Add(key, cdic);

                }
                else if (val is IList)
                {
                    //如果是Lst
                    IList list = val as IList;
                    List<Dictionary<string, object>> hashlist = new List<Dictionary<string, object>>();
                    DicToHashList(list, hashlist);
                    hash.Add(key, hashlist);
                }
                else
                {
                    hash.Add(key, val);
                }
            }

        }

        internal static void DicToHashList(IList list, List<Dictionary<string, object>> hashlist)
        {
            foreach (object jitem in list)
            {
                // Items that are null or not dictionaries are dropped.
                IDictionary<string, object> shash = (jitem as IDictionary<string, object>);
                if (shash != null)
                {
                    Dictionary<string, object> hash = new Dictionary<string, object>();
                    DicToHash(shash, hash);

                    hashlist.Add(hash);
                }
            }
        }
        #region QfHash对象处理 字典对象

        public static string HashToJson(Dictionary<string, object> qfHash)
        {
            return ObjectToJson(qfHash);
        }

        public static string HashListToJson(List<Dictionary<string, object>> qfHashList)
        {
            return ObjectToJson(qfHashList);
        }
        #endregion


    }

}
