/*
 * Reads typed values by key from a System.Text.Json element. FromJsonStr parses text into a
 * JsonDocument and wraps its root, and nested objects or array items are wrapped in new instances
 * over elements of that same document. Typed getters look the key up with TryGetProperty and
 * return a default (false, 0, null or 1970-01-01) when it is missing. The int and long getters
 * also accept numeric strings. Nullable getters first ask GetVal, turning a missing key or JSON
 * null into null, and otherwise delegate to the typed getter. JsonVisit walks the tree depth first
 * and hands each value to a callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using QuanoTec.Util;
using DbType = System.Data.DbType;
using ZmStringList = System.Collections.Generic.List<string>;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    public class TextJsonGetData : IGetData
    {
        /// <summary>
        /// Holds default(JsonElement) until RootElement or FromJsonStr sets it; key lookups and
        /// enumeration need it to be a JSON object, and TryGetProperty or EnumerateObject throw
        /// InvalidOperationException for any other kind.
        /// </summary>
        System.Text.Json.JsonElement _rootElement;
        public System.Text.Json.JsonElement RootElement { get => _rootElement; set => _rootElement = value; }

        /// <summary>
        /// 获得子元素
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public System.Text.Json.JsonElement GetSubElement(string key)
        {
            // Unlike the other getters, GetProperty throws KeyNotFoundException for a missing key.
            return _rootElement.GetProperty(key);
        }

        public bool GetBoolValue(string key)
        {
            System.Text.Json.JsonElement element;
            if (_rootElement.TryGetProperty(key, out element))
            {
                if (element.ValueKind == System.Text.Json.JsonValueKind.String)
                {
                    string strVal = element.GetString();
                    // A string value is true only on an exact, case-sensitive match with one of
                    // three resource strings; any other string is false.
                    return (strVal == Core2.ResourceKeys.akfx() || strVal == Core2.ResourceKeys.anhe() || strVal == Core2.ResourceKeys.ahxn());
                }
                else if (element.ValueKind == System.Text.Json.JsonValueKind.Number)
                {
                    // Only the number 1 is true, so 0 and 2 are false; a non-integer such as 1.5
                    // makes GetInt32 throw FormatException.
                    return element.GetInt32() == 1;
                }
                // JSON true and false map directly; null, objects and arrays make GetBoolean throw
                // InvalidOperationException.
                return element.GetBoolean();
            }
            return false;
        }

        public string GetStringValue(string key)
        {
            System.Text.Json.JsonElement element;
            if (_rootElement.TryGetProperty(key, out element))
            {
                if (element.ValueKind == System.Text.Json.JsonValueKind.Number)
                {
                    // Numbers are returned as their raw JSON text, independent of the current
                    // culture. For example, 1.50 stays "1.50".
                    return element.GetRawText();
                }
                // GetString returns null for JSON null and throws InvalidOperationException for
                // booleans, objects and arrays.
                return element.GetString();
            }
            return null;
        }

        public IGetData GetIGetDataValue(string key)
        {
            System.Text.Json.JsonElement element;
            if (_rootElement.TryGetProperty(key, out element) && element.ValueKind == System.Text.Json.JsonValueKind.Object)
            {
                // The wrapper holds the nested element of the same document, not a copy, so it
                // reads the same parsed data as its parent.
                TextJsonGetData jo = new TextJsonGetData();
                jo.RootElement = element;
                return jo;
            }
            // A missing key and a non-object value both give null; IsIGetDataValue or ContainsKey
            // tell them apart.
            return null;
        }

        public int GetCount()
        {
            // Enumerates all root properties on each call, so the cost grows with the property
            // count.
            return _rootElement.EnumerateObject().Count();
        }

        public bool IsIGetDataValue(string key)
        {
            System.Text.Json.JsonElement element;
            if (_rootElement.TryGetProperty(key, out element) && element.ValueKind == System.Text.Json.JsonValueKind.Object)
            {
                return true;
            }
            return false;
        }

        public bool IsIGetDataListValue(string key)
        {
            System.Text.Json.JsonElement element;
            if (_rootElement.TryGetProperty(key, out element) && element.ValueKind == System.Text.Json.JsonValueKind.Array)
            {
                return true;
            }
            return false;
        }

        public bool IsStringValue(string key)
        {
            System.Text.Json.JsonElement element;
            if (_rootElement.TryGetProperty(key, out element) && element.ValueKind == System.Text.Json.JsonValueKind.String)
            {
                return true;
            }
            return false;
        }

        public bool ContainsKey(string key)
        {
            // Builds the whole key list on every call and compares names exactly, so "Id" and "id"
            // are different keys.
            return GetKeyList().Contains(key);
        }

        public ZmStringList GetKeyList()
        {
            ZmStringList ret = new ZmStringList();
            System.Text.Json.JsonElement.ObjectEnumerator oe = _rootElement.EnumerateObject();
            foreach (System.Text.Json.JsonProperty child in oe)
            {
                ret.Add(child.Name);
            }
            return ret;
        }

        public List<IGetData> GetIGetDataListValue(string key)
        {
            // A missing key or a non-array value gives an empty list, not null.
            List<IGetData> ret = new List<IGetData>();
            System.Text.Json.JsonElement element;
            if (_rootElement.TryGetProperty(key, out element) && element.ValueKind == System.Text.Json.JsonValueKind.Array)
            {
                System.Text.Json.JsonElement.ArrayEnumerator oe = element.EnumerateArray();
                foreach (System.Text.Json.JsonElement child in oe)
                {
                    // Every array item is wrapped, including scalars, on which the key-based
                    // getters throw because they expect an object.
                    TextJsonGetData jo = new TextJsonGetData();
                    jo.RootElement = child;
                    ret.Add(jo);
                }
            }
            return ret;
        }

        public int GetIntValue(string key)
        {
            System.Text.Json.JsonElement element;
            if (_rootElement.TryGetProperty(key, out element))
            {
                if(element.ValueKind== System.Text.Json.JsonValueKind.String)
                {
                    // A string such as " 42 " is trimmed and parsed to 42; an empty string gives
                    // 0, "abc" throws FormatException and a value beyond the int range throws
                    // OverflowException.
                    string strMayBeBigNum = element.GetString();
                    if(string.IsNullOrEmpty(strMayBeBigNum))
                    {
                        return 0;
                    }
                    else
                    {
                        return Convert.ToInt32(strMayBeBigNum.Trim());
                    }
                }
                else
                {
                    // The number must be an integer within the int range; JSON null, booleans and
                    // objects make GetInt32 throw InvalidOperationException.
                    return element.GetInt32();
                }
            }
            return 0;
        }

        public long GetBigIntValue(string key)
        {
            System.Text.Json.JsonElement element;
            if (_rootElement.TryGetProperty(key, out element))
            {
                if(element.ValueKind== System.Text.Json.JsonValueKind.String)
                {
                    string strMayBeBigNum = element.GetString();
                    if(string.IsNullOrEmpty(strMayBeBigNum))
                    {
                        return 0;
                    }
                    // Numbers sent as strings keep every digit, e.g. "9007199254740993" parses
                    // exactly to that long.
                    return Convert.ToInt64(strMayBeBigNum.Trim());
                }
                else
                {
                    // A JSON number must be an integer within the long range, otherwise GetInt64
                    // throws.
                    return element.GetInt64();
                }
            }
            return 0;
        }

        public DateTime GetDateTimeValue(string key)
        {
            //是yyyy-MM-dd格式
            System.Text.Json.JsonElement element;
            if (_rootElement.TryGetProperty(key, out element))
            {
                if (element.ValueKind == System.Text.Json.JsonValueKind.String)
                {
                    // Parsing uses the current culture; a string that fails to parse falls through
                    // to the 1970-01-01 default instead of throwing.
                    if (DateTime.TryParse(element.GetString(), out DateTime dtMayNull))
                    {
                        return dtMayNull;
                    }
                }
                else
                {
                    return element.GetDateTime();
                }
            }
            // A missing key or an unparsable date string both give 1970-01-01 at midnight.
            return new DateTime(1970, 1, 1);
        }

        public float GetFloatValue(string key)
        {
            System.Text.Json.JsonElement element;
            if (_rootElement.TryGetProperty(key, out element))
            {
                // Unlike the int and long getters, numbers sent as strings are not accepted here;
                // GetSingle requires a JSON number.
                return element.GetSingle();
            }
            return 0f;
        }

        public double GetDoubleValue(string key)
        {
            System.Text.Json.JsonElement element;
            if (_rootElement.TryGetProperty(key, out element))
            {
                return element.GetDouble();
            }
            return 0d;
        }

        public decimal GetDecimalValue(string key)
        {
            System.Text.Json.JsonElement element;
            if (_rootElement.TryGetProperty(key, out element))
            {
                // Decimal keeps the decimal digits of values such as 0.1 exactly, while the float
                // and double getters round them.
                return element.GetDecimal();
            }
            return 0m;
        }

        /// <summary>
        /// 获取任何形式的数据
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object GetVal(string key)
        {
            System.Text.Json.JsonElement element;
            if (_rootElement.TryGetProperty(key, out element))
            {
                if(element.ValueKind== System.Text.Json.JsonValueKind.Null ||
                   element.ValueKind== System.Text.Json.JsonValueKind.Undefined)
                {
                    return null;
                }
                else
                {
                    // The JsonElement itself is returned boxed, unconverted; callers needing a
                    // typed value use the typed getters.
                    return element;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取可空整数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int? GetNullableIntValue(string key)
        {
            object obj = GetVal(key);
            // A missing key or JSON null gives null; any other value goes to GetIntValue, so an
            // empty string "" yields 0 rather than null.
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                return GetIntValue(key);
            }
        }

        /// <summary>
        /// 获取可空长整数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public long? GetNullableLongValue(string key)
        {
            object obj = GetVal(key);
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                return GetBigIntValue(key);
            }
        }

        /// <summary>
        /// 获取可空时间
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public DateTime? GetNullableDateTimeValue(string key)
        {
            object obj = GetVal(key);
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                // A string that does not parse as a date gives 1970-01-01 here, not null.
                return GetDateTimeValue(key);
            }
        }

        /// <summary>
        /// 获取可空小数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public float? GetNullableFloatValue(string key)
        {
            object obj = GetVal(key);
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                return GetFloatValue(key);
            }
        }

        /// <summary>
        /// 获取可空双精度浮点
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public double? GetNullableDoubleValue(string key)
        {
            object obj = GetVal(key);
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                return GetDoubleValue(key);
            }
        }

        /// <summary>
        /// 获取可空大浮点
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public decimal? GetNullableDecimalValue(string key)
        {
            object obj = GetVal(key);
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                return GetDecimalValue(key);
            }
        }

        /// <summary>
        /// 获取可空布尔值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool? GetNullableBooleanValue(string key)
        {
            object obj = GetVal(key);
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                // A present non-null value is converted by GetBoolValue's rules, so the string
                // "yes" gives false unless it matches a resource string.
                return GetBoolValue(key);
            }
        }

        /// <summary>
        /// 获取可空字符串
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetNullableStringValue(string key)
        {
            object obj = GetVal(key);
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                // A JSON string gives its text and a number its raw JSON text, as GetStringValue
                // does.
                return GetStringValue(key);
            }
        }

        /// <summary>
        /// 转换为字符串显示
        /// </summary>
        /// <returns></returns>
        public string ToJsonString()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Indentation and escaping of the output follow the writer options AppsettingsUtil
                // supplies.
                var jw = new System.Text.Json.Utf8JsonWriter(ms, AppsettingsUtil.GetWriterOptions());
                _rootElement.WriteTo(jw);
                // Flush must run before reading the stream, or bytes still buffered in the writer
                // would be missing from the result.
                jw.Flush();
                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static TextJsonGetData FromJsonStr(string strJson)
        {
            // Invalid JSON throws JsonException; a root that is an array or a scalar parses fine,
            // but the key-based getters then throw.
            System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(strJson);
            return new TextJsonGetData() { RootElement = doc.RootElement };
        }


        internal static void VisitArrayElements(System.Text.Json.JsonElement.ArrayEnumerator arr_token, JsonVisitCallBack callback)
        {
            foreach (var tmp_element in arr_token)
            {
                // The callback sees each item before its children, giving a pre-order walk.
                callback(tmp_element.ValueKind, tmp_element);
                switch (tmp_element.ValueKind)
                {
                    case System.Text.Json.JsonValueKind.Object:
                        {
                            VisitObjectProperties(tmp_element.EnumerateObject(), callback);
                            break;
                        }
                    case System.Text.Json.JsonValueKind.Array:
                        {
                            VisitArrayElements(tmp_element.EnumerateArray(), callback);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Json树状访问
        /// </summary>
        /// <param name="callback"></param>
        public void JsonVisit(JsonVisitCallBack callback)
        {
            // The root element itself is not passed to the callback, only the values beneath it.
            VisitObjectProperties(_rootElement.EnumerateObject(), callback);
        }

        /// <summary>
        /// JSON对象访问
        /// </summary>
        /// <param name="obj_token">Json Object</param>
        /// <param name="callback">回调函数</param>
        internal static void VisitObjectProperties(System.Text.Json.JsonElement.ObjectEnumerator obj_token, JsonVisitCallBack callback)
        {
            foreach (var item in obj_token)
            {
                string key = item.Name;
                System.Text.Json.JsonElement val = item.Value;
                // Only the value kind and value are passed, not the property name, so a callback
                // cannot tell which key a value came from.
                callback(val.ValueKind, val);
                if (val.ValueKind == System.Text.Json.JsonValueKind.Object)
                {
                    VisitObjectProperties(val.EnumerateObject(), callback);
                }
                else if (val.ValueKind == System.Text.Json.JsonValueKind.Array)
                {
                    VisitArrayElements(val.EnumerateArray(), callback);
                }
            }
        }
    }
}
