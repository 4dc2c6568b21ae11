/*
 * Converts between JSON text, typed objects and the ZmHash, ZmHashList and ZmObjectList
 * containers. Serialization uses System.Text.Json with one of two option sets, and both register
 * DateTimeJsonConverter. Parsing walks a JsonDocument recursively: FillObject maps objects to
 * ZmHash, and FillArray decides whether an array becomes a ZmHashList (only objects, or empty) or
 * a ZmObjectList (anything else). Script-side dictionary and list trees go through
 * FillHashFromDictionary and FillHashListFromList. ClassObjectToJson hands a hash to a script
 * class's tojson function.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text;
using System.Text.Json.Serialization;
using System.Text.Encodings.Web;
using System.Text.Unicode;
using com.jalvanix.ixritec.appcom.common.framework;
using Storage;

namespace com.jalvanix.ixritec.appcom.common.util
{
    /// <summary> 
    /// JSON辅助类
    /// </summary>
    public class JsonHelper
    {
        #region 主函数
        public static void ClassObjectToJson(ZmHash hash, DallaRen.Native.ClassObject resultObj)
        {
            // The class constructor supplies both the visitor that executes the function and the
            // function itself.
            DallaRen.ExecutionVisitor exec = resultObj.GetClassConstructor().Visitor as DallaRen.ExecutionVisitor;
            DallaRen.Native.JsInstance __func = null;
            // The function is looked up under the name held in ZmDictionaryFunctionNames.tojson,
            // then cast to JsFunction.
            resultObj.GetClassConstructor().TryGetValue(ZmDictionaryFunctionNames.tojson, out __func);
            DallaRen.Native.JsFunction fun = __func as DallaRen.Native.JsFunction;
            // The hash is wrapped as a script object bound to the visitor's global scope. It is
            // passed as the only argument, alongside resultObj.
            Bindings.HashObject val = App.Caching.HashScriptClass.WrapHash(exec.Global, hash);
            exec.ExecuteFunction(fun, resultObj, new DallaRen.Native.JsInstance[] { val });
        }
        #endregion

        #region 对象和JSON操作

        /// <summary>
        /// 转成json字符串
        /// </summary>
        public static string ObjectToJson<T>(T t)
        {
            return JsonSerializer.Serialize(t, GetSerializerOption());
        }
        /// <summary>
        /// 转成json字符串
        /// </summary>
        public static JsonSerializerOptions GetSerializerOption()
        {
            JsonSerializerOptions options = new JsonSerializerOptions()
            {
                MaxDepth = 1024, //指定序列化时的最大深度。默认值为 64。-小于 0 表示允许无限深。-0 相当于采用默认值 64
                Encoder = JavaScriptEncoder.Create(UnicodeRanges.BasicLatin, UnicodeRanges.CjkUnifiedIdeographs),
                WriteIndented = true
            };
            options.Converters.Add(new DateTimeJsonConverter());//添加自定义日期转换格式
            return options;
        }


        /// <summary>
        /// 转成一行的Json字符串
        /// </summary>
        public static string ObjectToJsonOneLine<T>(T t)
        {
            return JsonSerializer.Serialize(t, GetSerializerOptionOneLine());
        }

        /// <summary>
        /// 转成一行的Json字符串
        /// </summary>
        public static JsonSerializerOptions GetSerializerOptionOneLine()
        {
            return new JsonSerializerOptions()
            {
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,//忽略空的
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,//指定JSON属性名的编码方式骆驼写法-JSON格式为小写开头的驼峰法式
                Converters ={ new DateTimeJsonConverter()} //添加自定义日期转换格式
            };
        }

        /// <summary>
        /// Json转成对象
        /// </summary>
        public static T JsonToObject<T>(string strJson)
        {
            // Deserializes with the indented option set, which leaves name matching
            // case-sensitive. Dates are read through DateTime.Parse in the converter.
            return JsonSerializer.Deserialize<T>(strJson, GetSerializerOption());
        }

        #endregion 对象和JSON操作

        #region JSON与Hashtable

        /// <summary>
        /// 将Json转成ZmHashList
        /// </summary>
        internal static ZmHashList ParseHashList(string json)
        {
            ZmHashList hashlist = new ZmHashList();
            // A null or empty string, or a root that is not an array, yields an empty list.
            if (!string.IsNullOrEmpty(json))
            {
                JsonElement root = JsonDocument.Parse(json, new JsonDocumentOptions()).RootElement;
                if (root.ValueKind == JsonValueKind.Array)
                {
                    // This object list collects scalars and nested arrays but is discarded
                    // afterwards. Only object elements reach the result: [{"a":1}, 2] gives a list
                    // holding one hash.
                    ZmObjectList zmObjectList = new ZmObjectList();
                    FillArray(root.EnumerateArray(), hashlist, zmObjectList);
                }
            }
            return hashlist;
        }
        internal static bool FillArray(JsonElement.ArrayEnumerator items, ZmHashList targetHashList, ZmObjectList targetObjectList)
        {
            // The flag becomes true as soon as any element is not an object. An array of only
            // objects, or an empty array, returns false, and callers then choose the ZmHashList.
            bool flag = false;
            foreach (JsonElement item in items)
            {
                switch (item.ValueKind)
                {
                    case JsonValueKind.Array:
                        flag = true;
                        //如果数组内嵌套数组，那就只能添加到新的属性，并且设置标记是ZmHashList类型的 zmHash [A]
                        ZmHashList hashlist = new ZmHashList();
                        ZmObjectList zmObjectList = new ZmObjectList();
                        //如果return true，表明不是一层嵌套的ZmHashList[A]，测试数据：数组嵌套数组，内层数组包含数组
                        if (FillArray(item.EnumerateArray(), hashlist, zmObjectList))
                        {
                            targetObjectList.Add(zmObjectList); //添加到新的属性集合中 zmHash [B]
                        }
                        else
                        {
                            //一层嵌套
                            targetObjectList.Add(hashlist); //添加到新的属性集合中  zmHash [C] [D]
                        }
                        break;
                    case JsonValueKind.True:
                        flag = true;
                        targetObjectList.Add(true);
                        break;
                    case JsonValueKind.False:
                        flag = true;
                        targetObjectList.Add(false);
                        break;
                    case JsonValueKind.String:
                        flag = true;
                        string? text = item.GetString();
                        targetObjectList.Add(text);
                        break;
                    case JsonValueKind.Number:
                        flag = true;
                        // The raw text decides the type. 3 becomes long 3 and 3.50 becomes decimal
                        // 3.50. Integers without a dot must fit in a long for GetInt64.
                        if (item.GetRawText().Contains("."))
                        {
                            targetObjectList.Add(item.GetDecimal());
                        }
                        else
                        {
                            targetObjectList.Add(item.GetInt64());
                        }
                        break;
                    // Objects deliberately leave the flag unchanged.
                    case JsonValueKind.Object:
                        //将对象添加到hash(值为ZmHash) zmHash [A]
                        ZmHash hash1 = new ZmHash();
                        FillObject(item.EnumerateObject(), hash1);
                        targetObjectList.Add(hash1);
                        //ZmHashList也要将对象添加到hashlist
                        targetHashList.Add(hash1);
                        break;
                    // After the explicit cases, only Null can remain here. It is stored as a null
                    // entry.
                    default:
                        flag = true;
                        targetObjectList.Add(null);
                        break;
                }
            }
            return flag;
        }
        /// <summary>
        /// 将Json转成ZmHash
        /// </summary>
        /// <param name="strJson">Json字符串</param>
        public static ZmHash JsonToHash(string strJson)
        {
            // A null or empty string yields an empty hash without parsing.
            if (string.IsNullOrEmpty(strJson))
            {
                return new ZmHash();
            }
            JsonElement root = JsonDocument.Parse(strJson, new JsonDocumentOptions()).RootElement;
            ZmHash hash = new ZmHash();
            // EnumerateObject requires the root to be a JSON object. Any other root kind throws
            // InvalidOperationException.
            FillObject(root.EnumerateObject(), hash);
            return hash;
        }
        internal static void FillObject(JsonElement.ObjectEnumerator jo, ZmHash target)
        {
            foreach (JsonProperty item in jo)
            {
                string name = item.Name;
                JsonElement value = item.Value;
                if (value.ValueKind == JsonValueKind.Object)
                {
                    ZmHash hash = new ZmHash();
                    FillObject(value.EnumerateObject(), hash);
                    target.Add(name, hash);
                }
                else if (value.ValueKind == JsonValueKind.Array)
                {
                    ZmHashList hashlist = new ZmHashList();
                    ZmObjectList obj = new ZmObjectList();
                    // Arrays follow the same rule as in FillArray: all objects gives a ZmHashList,
                    // anything else gives a ZmObjectList.
                    if (FillArray(value.EnumerateArray(), hashlist, obj))
                    {
                        target.Add(name, obj);
                    }
                    else
                    {
                        target.Add(name, hashlist);
                    }
                }
                else if (value.ValueKind == JsonValueKind.False)
                {
                    target.Add(name, false);
                }
                else if (value.ValueKind == JsonValueKind.True)
                {
                    target.Add(name, true);
                }
                else if (value.ValueKind == JsonValueKind.Null)
                {
                    //添加null要注意转换不然可能会类型错误
                    target.Add(name, null);
                }
                else if (value.ValueKind == JsonValueKind.Number)
                {
                    // Uses the same dot test as arrays: 10 becomes long and 10.0 becomes decimal.
                    if (value.GetRawText().Contains("."))
                    {
                        target.Add(name, value.GetDecimal());
                    }
                    else
                    {
                        target.Add(name, value.GetInt64());
                    }
                }
                else
                {
                    // Only String is left at this point, so GetString is used.
                    target.Add(name, value.GetString());
                }
            }
        }
        #region Javascript转Hash
        /// <summary>
        /// Copies a dictionary tree into a ZmHash. Nested dictionaries become nested hashes, lists
        /// become ZmHashLists, and every other value is stored as it is.
        /// </summary>
        internal static void FillHashFromDictionary(IDictionary<string, object?> jo, ZmHash target)
        {
            foreach (string item in jo.Keys)
            {
                object? value = jo[item];
                if (value is IDictionary<string, object>)
                {
                    IDictionary<string, object>? jo2 = value as IDictionary<string, object>;
                    ZmHash hash = new ZmHash();
                    FillHashFromDictionary(jo2, hash);
                    target.Add(item, hash);
                }
                else if (value is System.Collections.IList)
                {
                    System.Collections.IList? ja = value as System.Collections.IList;
                    ZmHashList hashlist = new ZmHashList();
                    // Only dictionary elements survive the list conversion. [1, {"a":2}] yields a
                    // ZmHashList with one hash, and the 1 is dropped.
                    FillHashListFromList(ja, hashlist);
                    target.Add(item, hashlist);
                }
                else
                {
                    target.Add(item, value);
                }
            }
        }

        internal static void FillHashListFromList(System.Collections.IList ja, ZmHashList target)
        {
            foreach (var item in ja)
            {
                IDictionary<string, object?>? jo = item as IDictionary<string, object?>;
                if (jo != null)
                {
                    ZmHash hash = new ZmHash();
                    FillHashFromDictionary(jo, hash);
                    target.Add(hash);
                }
            }
        }
        #endregion Javascript

        #region 针对ZmHash和HashList

        /// <summary>
        /// 将ZmHash转成Json字符串
        /// </summary>
        /// <param name="qfHash"></param>
        public static string HashToJson(ZmHash qfHash)
        {
            // Output is indented and uses the custom encoder and date format.
            return ObjectToJson(qfHash);
        }
        /// <summary>
        /// 将ZmHash转成Json一行的字符串
        /// </summary>
        /// <param name="qfHash"></param>
        public static string HashToJsonOneLine(ZmHash qfHash)
        {
            // Uses the compact, camel-case option set instead of the indented one.
            return ObjectToJsonOneLine(qfHash);
        }

        /// <summary>
        /// 将ZmHashList转成Json字符串
        /// </summary>
        /// <param name="qfHashList">HashList</param>
        public static string HashListToJson(ZmHashList qfHashList)
        {
            return ObjectToJson(qfHashList);
        }

        #endregion 针对ZmHash和HashList

        #endregion JSON与Hashtable
    }
}
