/*
 * Converts between BaseAttr objects, primitive lists, string-keyed maps and Newtonsoft
 * JObject/JArray trees, and reads and writes them as UTF-8 files. Writers build a fresh JObject
 * and let each attribute fill it through SaveBindingsJson. Readers create a new T and hand it a
 * JObject through LoadBindingsJson. Most getters also accept a JSON string in place of an array or
 * object and parse it, so embedded serialized text and inline structures load the same way. File
 * paths join a directory with an attribute name plus the suffix from ResourceKeys.allz(), so the
 * Save/Load pairs reach the same file.
 */
using Core2;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using QuanoTec.Design;

namespace Core
{
    /// <summary>
    /// Json辅助方法
    /// </summary>
    internal static class JsonHelper2
    {
		#region 辅助方法
		/// <summary>
		/// Leaves the key out entirely when the value is null, so GetOptionalInt later sees a
		/// missing key and returns null instead of 0.
		/// </summary>
		internal static void AddOptionalInt(this PreCompileWrapper wrapper, int? value, JObject json, string key)
		{
			if (!value.HasValue)
			{
				return;
			}
			json.Add(key, value);
		}

		/// <summary>
		/// Same omit-when-null rule for double? values, which are written as JSON numbers under the
		/// key.
		/// </summary>
		internal static void AddOptionalBool(this PreCompileWrapper wrapper, double? value, JObject json, string key)
		{
			if (!value.HasValue)
			{
				return;
			}
			json.Add(key, value);
		}

		/// <summary>
		/// Only a null string is skipped; an empty string is still written, and GetNullableString
		/// reads it back as "".
		/// </summary>
		internal static void AddOptionalString(this PreCompileWrapper wrapper, string value, JObject json, string key)
		{
			if (value == null)
			{
				return;
			}
			json.Add(key, value);
		}

		internal static void AddOptionalBool(this PreCompileWrapper wrapper, bool? value, JObject json, string key)
		{
			if (!value.HasValue)
			{
				return;
			}
			json.Add(key, value);
		}

		/// <summary>
		/// Writes unconditionally; JObject.Add throws if the key is already present, so each key
		/// may be added only once per object.
		/// </summary>
		internal static void AddInt(PreCompileWrapper wrapper, int value, JObject json, string key)
		{
			json.Add(key, value);
		}

		internal static void AddDouble(PreCompileWrapper wrapper, double value, JObject json, string key)
		{
			json.Add(key, value);
		}

		internal static void AddString(PreCompileWrapper wrapper, string value, JObject json, string key)
		{
			json.Add(key, value);
		}

		internal static void AddBool(PreCompileWrapper wrapper, bool value, JObject json, string key)
		{
			json.Add(key, value);
		}

		/// <summary>
		/// Produces compact single-line JSON text using the same element dispatch as ToJsonArray.
		/// </summary>
		internal static string SerializeList(PreCompileWrapper wrapper, IList list)
		{
			return JsonConvert.SerializeObject(ToJsonArray(wrapper, list));
		}


		/// <summary>
		/// Picks the element conversion from the list's concrete type, and only exact
		/// List&lt;int&gt;, List&lt;double&gt;, List&lt;bool&gt; and List&lt;string&gt; count as
		/// primitive lists. Any other IList is treated as attributes, so each element must be a
		/// BaseAttr or the cast throws. The list must not be null, because the fallback loop would
		/// dereference it.
		/// </summary>
		internal static JArray ToJsonArray(PreCompileWrapper wrapper, IList list)
		{
			JArray array = new JArray();
			if (list is List<int> intList)
			{
				foreach (var item in intList)
				{
					array.Add(item);
				}
			}
			else if (list is List<double> doubleList)
			{
				foreach (var item in doubleList)
				{
					array.Add(item);
				}
			}
			else if (list is List<bool> boolList)
			{
				foreach (var item in boolList)
				{
					array.Add(item);
				}
			}
			else if (list is List<string> stringList)
			{
				foreach (var item in stringList)
				{
					array.Add(item);
				}
			}
			else
			{
				// Each attribute serializes into its own new JObject, giving one array element per
				// attribute in list order.
				foreach (BaseAttr attr in list)
				{
					var attrJson = new JObject();
					attr.SaveBindingsJson(attrJson, wrapper);
					array.Add(attrJson);
				}
			}
			return array;
		}

		/// <summary>
		/// Always writes the key, giving [] for an empty list; use AddNonEmptyList to omit it
		/// instead.
		/// </summary>
		internal static void AddList(this PreCompileWrapper wrapper, IList list, JObject json, string key)
		{
			JArray array = ToJsonArray(wrapper, list);
			json.Add(key, array);
		}

		internal static void AddNonEmptyList(PreCompileWrapper wrapper, IList list, JObject json, string key)
		{
			// Null and empty lists both leave the key absent, and getters such as GetIntList then
			// return an empty list.
			if (list == null || list.Count == 0)
			{
				return;
			}
			JArray array = ToJsonArray(wrapper, list);
			json.Add(key, array);
		}

		/// <summary>
		/// A null attribute omits the key, while AddAttrAlways writes {} for the same input.
		/// </summary>
		internal static void AddAttr(this PreCompileWrapper wrapper, BaseAttr attr, JObject json, string key)
		{
			if (attr == null)
			{
				return;
			}
			var attrJson = new JObject();
			if (attr != null)
			{
				attr.SaveBindingsJson(attrJson, wrapper);
			}
			json.Add(key, attrJson);
		}

		internal static void AddAttrAlways(PreCompileWrapper wrapper, BaseAttr attr, JObject json, string key)
		{
			var attrJson = new JObject();
			if (attr != null)
			{
				attr.SaveBindingsJson(attrJson, wrapper);
			}
			json.Add(key, attrJson);
		}

		/// <summary>
		/// A null map still writes an empty object, so the key is always present.
		/// </summary>
		internal static void AddDeepObjectMap(PreCompileWrapper wrapper, Dictionary<string, string> map, JObject json, string key)
		{
			var mapJson = new JObject();
			if (map != null)
			{
				foreach (string name in map.Keys)
				{
					mapJson.Add(name, map[name]);
				}
			}
			json.Add(key, mapJson);
		}

		internal static void AddDeepObjectMap(PreCompileWrapper wrapper, Dictionary<string, object> map, JObject json, string key)
		{
			var mapJson = new JObject();
			if (map != null)
			{
				foreach (string name in map.Keys)
				{
					// Null values become explicit JSON nulls and other values go through
					// JToken.FromObject. GetObjectMap turns a JSON null back into null through
					// ConvertTokenValue.
					JToken token = map[name] == null ? JValue.CreateNull() : JToken.FromObject(map[name]);
					mapJson.Add(name, token);
				}
			}
			json.Add(key, mapJson);
		}

		/// <summary>
		/// Recurses into the flat overload for each inner map, so the nesting depth written here
		/// matches what GetNestedObjectMap reads.
		/// </summary>
		internal static void AddDeepObjectMap(PreCompileWrapper wrapper, Dictionary<string, Dictionary<string, object>> map, JObject json, string key)
		{
			var mapJson = new JObject();
			if (map != null)
			{
				foreach (string name in map.Keys)
				{
					AddDeepObjectMap(wrapper, map[name], mapJson, name);
				}
			}
			json.Add(key, mapJson);
		}

		/// <summary>
		/// Three-level form of the same recursion, mirroring GetDeepObjectMap.
		/// </summary>
		internal static void AddDeepObjectMap(PreCompileWrapper wrapper, Dictionary<string, Dictionary<string, Dictionary<string, object>>> map, JObject json, string key)
		{
			var mapJson = new JObject();
			if (map != null)
			{
				foreach (string name in map.Keys)
				{
					AddDeepObjectMap(wrapper, map[name], mapJson, name);
				}
			}
			json.Add(key, mapJson);
		}
		/// <summary>
		/// Returns null only when the key is missing. A key holding JSON null yields a Null-typed
		/// token rather than C# null, so it falls through to GetInt and gives 0.
		/// </summary>
		internal static int? GetOptionalInt(this PreCompileWrapper wrapper, JObject json, string key)
        {
			if (json.GetValue(key) == null)
			{
				return null;
			}
			return GetInt(wrapper, json, key);
		}

		/// <summary>
		/// Accepts integers, floats and numeric strings. Floats round through Convert.ToInt32, so
		/// 2.5 gives 2 and 3.5 gives 4. A string that fails TryParse, such as "12abc", leaves
		/// result at 0, and every other type or a missing key also gives 0.
		/// </summary>
		internal static int GetInt(PreCompileWrapper wrapper, JObject json, string key)
		{
			JToken token=json.GetValue(key);
			if (token != null)
			{
				if (token.Type == JTokenType.Integer)
				{
					return (int)token;
				}
				else if (token.Type == JTokenType.Float)
				{
					return Convert.ToInt32((double)token);
				}
				else if (token.Type == JTokenType.String)
				{

					string text = (string)token;
					int result = 0;
					int.TryParse(text, out result);
					return result;
				}
			}
			return 0;
		}

		/// <summary>
		/// Only Float and Integer tokens are read. Strings, booleans and missing keys give 0,
		/// unlike GetInt, which parses numeric strings.
		/// </summary>
		internal static double GetDouble(PreCompileWrapper wrapper, JObject json, string key)
		{
			JToken token = json.GetValue(key);
			if (token != null)
			{
				if (token.Type == JTokenType.Float)
				{
					return (double)token;
				}
				else if (token.Type == JTokenType.Integer)
				{
					// Integer tokens are read as long and narrowed to int before widening to
					// double.
					return (int)(long)token;
				}
			}
			return 0;
		}

		/// <summary>
		/// Non-string tokens, including numbers, return "" rather than their text.
		/// </summary>
		internal static string GetString(PreCompileWrapper wrapper, JObject json, string key)
		{
			JToken token = json.GetValue(key);
			if (token != null && token.Type == JTokenType.String)
			{
				return (string)token;
			}
			return "";
		}

		/// <summary>
		/// A missing key, a non-string value and "" all fall back to defaultValue, because
		/// GetString maps each of them to "".
		/// </summary>
		internal static string GetStringOrDefault(PreCompileWrapper wrapper, JObject json, string key, string defaultValue)
		{
			string value = GetString(wrapper, json, key);
			if(string.IsNullOrEmpty(value))
			{
				return defaultValue;
			}
			return value;

		}

		/// <summary>
		/// Separates three cases: a missing key gives null, a string gives its value, and any other
		/// token type gives "".
		/// </summary>
		internal static string GetNullableString(this PreCompileWrapper wrapper, JObject json, string key)
		{
			JToken token = json.GetValue(key);
			if (token == null)
				return null;
			if (token != null && token.Type == JTokenType.String)
			{
				return (string)token;
			}
			return "";
		}

		/// <summary>
		/// A missing key gives null and a boolean gives its value. Any other type present under the
		/// key gives false, not null.
		/// </summary>
		internal static bool? GetOptionalBool(this PreCompileWrapper wrapper, JObject json, string key)
		{
			JToken token = json.GetValue(key);
			if (token == null)
			{
				return null;
			}
			else if (token != null && token.Type == JTokenType.Boolean)
			{
				return (bool)token;
			}
			return false;
		}

		internal static bool GetBool(PreCompileWrapper wrapper, JObject json, string key)
		{
			JToken token = json.GetValue(key);
			if (token != null && token.Type == JTokenType.Boolean)
			{
				return (bool)token;
			}
			return false;
		}

		/// <summary>
		/// An array yields one attribute per object element, and non-object elements are skipped
		/// silently. A string is parsed as a serialized array through ParseAttrList. Anything else,
		/// including a missing key, gives an empty list, never null.
		/// </summary>
		internal static List<T> GetAttrList<T>(this PreCompileWrapper wrapper, JObject json, string key) where T : BaseAttr, new()
		{
			List<T> list = new List<T>();
			JToken token = json.GetValue(key);
			if (token != null && token.Type == JTokenType.Array)
			{
				JArray array = token as JArray;
				if (array != null)
				{
					foreach (JToken item in array)
					{
						if (item != null && item.Type == JTokenType.Object)
						{
							JObject itemJson = item as JObject;
							if (itemJson != null)
							{
								T attr = new T();
								attr.LoadBindingsJson(itemJson, wrapper);
								list.Add(attr);
							}
						}
					}
				}
			}
			else if (token != null && token.Type == JTokenType.String)
			{
				return ParseAttrList<T>(wrapper, token.ToString());
			}
			return list;
		}

		/// <summary>
		/// Null means the key is absent. A present key whose value cannot become an object also
		/// ends up null through GetAttr.
		/// </summary>
		internal static T GetOptionalAttr<T>(this PreCompileWrapper wrapper, JObject json, string key) where T : BaseAttr, new()
        {
			if (json.GetValue(key) == null)
			{
				return null;
			}
			return GetAttr<T>(wrapper, json, key);
		}

		/// <summary>
		/// Takes either an inline object or a string holding serialized JSON. The string is parsed
		/// and kept only if it is an object, and every other case returns null.
		/// </summary>
		internal static T GetAttr<T>(PreCompileWrapper wrapper, JObject json, string key) where T : BaseAttr, new()
		{
			JToken token = json.GetValue(key);
			if (token != null)
			{
				if (token.Type == JTokenType.Object || token.Type == JTokenType.String)
				{
					JObject attrJson = null;
					if (token.Type == JTokenType.String)
					{
						attrJson = JsonConvert.DeserializeObject((string)token) as JObject;
					}
					else
					{
						attrJson = token as JObject;
					}
					if (attrJson != null)
					{
						T attr = new T();
						attr.LoadBindingsJson(attrJson, wrapper);
						return attr;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Never returns null, so callers get a default-constructed T when the key is missing or
		/// unusable.
		/// </summary>
		internal static T GetAttrOrNew<T>(PreCompileWrapper wrapper, JObject json, string key) where T : BaseAttr, new()
        {
			var attr = GetAttr<T>(wrapper, json, key);
			if (attr == null)
			{
				attr = new T();
			}
			return attr;
        }
		/// <summary>
		/// Values that convert to null or "" are dropped, so the result holds only non-empty
		/// strings. JObject property names are unique, so map.Add cannot hit a duplicate key.
		/// </summary>
		internal static Dictionary<string, string> GetStringMap(PreCompileWrapper wrapper, JObject json, string key)
		{
			Dictionary<string, string> map = new Dictionary<string, string>();
			JToken token = json.GetValue(key);
			if (token != null && (token.Type == JTokenType.Object || token.Type == JTokenType.String))
			{
				JObject mapJson = null;
				if (token.Type == JTokenType.String)
				{
					mapJson = JsonConvert.DeserializeObject((string)token) as JObject;
				}
				else
				{
					mapJson = token as JObject;
				}
				if (mapJson != null)
				{
					foreach (JProperty property in mapJson.Properties())
					{
						if (property.Value != null)
						{
							string text = (string)property.Value;
							if (!string.IsNullOrEmpty(text))
							{
								map.Add(property.Name, text);
							}
						}
					}
				}
			}
			return map;
		}

		/// <summary>
		/// Unlike GetStringMap, empty values are kept, and each value is converted by token type
		/// through ConvertTokenValue.
		/// </summary>
		internal static Dictionary<string, object> GetObjectMap(PreCompileWrapper wrapper, JObject json, string key)
		{
			Dictionary<string, object> map = new Dictionary<string, object>();
			JToken token = json.GetValue(key);
			if (token != null && (token.Type == JTokenType.Object || token.Type == JTokenType.String))
			{
				JObject mapJson = null;
				if (token.Type == JTokenType.String)
				{
					mapJson = JsonConvert.DeserializeObject((string)token) as JObject;
				}
				else
				{
					mapJson = token as JObject;
				}
				if (mapJson != null)
				{
					foreach (JProperty property in mapJson.Properties())
					{
						if (property.Value != null)
						{
							object value = ConvertTokenValue(property.Value);
							map.Add(property.Name, value);
						}
					}
				}
			}
			return map;
		}

		/// <summary>
		/// Integers become int, floats become double, booleans become bool, and everything else
		/// goes through the string conversion. A JSON null therefore comes back as null.
		/// </summary>
		internal static object ConvertTokenValue(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Integer:
					{
						return (int)token;
					}
				case JTokenType.Float:
					{
						return (double)token;
					}
				case JTokenType.Boolean:
					{
						return (bool)token;
					}
				case JTokenType.String:
					{
						return (string)token;
					}
				default:
					return (string)token;
			}
		}
		/// <summary>
		/// Each property is looked up again through GetObjectMap on the same object. An inner value
		/// that is an object or a JSON string becomes a dictionary, and any other value becomes an
		/// empty one.
		/// </summary>
		internal static Dictionary<string, Dictionary<string, object>> GetNestedObjectMap(PreCompileWrapper wrapper, JObject json, string key)
		{
			Dictionary<string, Dictionary<string, object>> map = new Dictionary<string, Dictionary<string, object>>();
			JToken token = json.GetValue(key);
			if (token != null && (token.Type == JTokenType.Object || token.Type == JTokenType.String))
			{
				JObject mapJson = null;
				if (token.Type == JTokenType.String)
				{
					mapJson = JsonConvert.DeserializeObject((string)token) as JObject;
				}
				else
				{
					mapJson = token as JObject;
				}
				if (mapJson != null)
				{
					foreach (JProperty property in mapJson.Properties())
					{
						{
							Dictionary<string, object> inner = GetObjectMap(wrapper, mapJson, property.Name);
							map.Add(property.Name, inner);
						}
					}
				}
			}
			return map;
		}

		/// <summary>
		/// Adds one more level on top of GetNestedObjectMap, so {"a":{"b":{"c":1}}} gives
		/// map["a"]["b"]["c"] == 1.
		/// </summary>
		internal static Dictionary<string, Dictionary<string, Dictionary<string, object>>> GetDeepObjectMap(PreCompileWrapper wrapper, JObject json, string key)
		{
			Dictionary<string, Dictionary<string, Dictionary<string, object>>> map = new Dictionary<string, Dictionary<string, Dictionary<string, object>>>();
			JToken token = json.GetValue(key);
			if (token != null && (token.Type == JTokenType.Object || token.Type == JTokenType.String))
			{
				JObject mapJson = null;
				if (token.Type == JTokenType.String)
				{
					mapJson = JsonConvert.DeserializeObject((string)token) as JObject;
				}
				else
				{
					mapJson = token as JObject;
				}
				if (mapJson != null)
				{
					foreach (JProperty property in mapJson.Properties())
					{
						{
							Dictionary<string, Dictionary<string, object>> inner = GetNestedObjectMap(wrapper, mapJson, property.Name);
							map.Add(property.Name, inner);
						}
					}
				}
			}
			return map;
		}

		/// <summary>
		/// Array elements go through the string conversion, so null elements stay null. A string
		/// token is treated as a serialized array.
		/// </summary>
		internal static List<string> GetStringList(PreCompileWrapper wrapper, JObject json, string key)
		{
			List<string> list = new List<string>();
			JToken token = json.GetValue(key);
			if (token != null && token.Type == JTokenType.Array)
			{
				JArray array = token as JArray;
				if (array != null)
				{
					foreach (JToken item in array)
					{
						string value = (string)item;
						list.Add(value);
					}
				}
			}
			else if (token != null && token.Type == JTokenType.String)
			{
				return ParseStringList(wrapper, token.ToString());
			}
			return list;
		}

		/// <summary>
		/// Blank text and the marker strings recognised by IsEmptyJson give an empty list. Any
		/// other text must parse to a JSON array.
		/// </summary>
		internal static List<string> ParseStringList(PreCompileWrapper wrapper, string text)
		{
			List<string> list = new List<string>();
			if (IsEmptyJson(text) == false)
			{
				JArray array = JsonConvert.DeserializeObject(text) as JArray;
				foreach (JToken item in array)
				{
					string value = (string)item;
					list.Add(value);
				}
			}
			return list;
		}

		/// <summary>
		/// Each array element must convert to bool. A string token is treated as serialized array
		/// text.
		/// </summary>
		internal static List<bool> GetBoolList(PreCompileWrapper wrapper, JObject json, string key)
		{
			List<bool> list = new List<bool>();
			JToken token = json.GetValue(key);
			if (token != null && token.Type == JTokenType.Array)
			{
				JArray array = token as JArray;
				if (array != null)
				{
					foreach (JToken item in array)
					{
						bool value = (bool)item;
						list.Add(value);
					}
				}
			}
			else if (token != null && token.Type == JTokenType.String)
			{
				return ParseBoolList(wrapper, token.ToString());
			}
			return list;
		}

		private static List<bool> ParseBoolList(PreCompileWrapper wrapper, string text)
		{
			List<bool> list = new List<bool>();
			if (IsEmptyJson(text) == false)
			{
				JArray array = JsonConvert.DeserializeObject(text) as JArray;
				foreach (JToken item in array)
				{
					bool value = (bool)item;
					list.Add(value);
				}
			}
			return list;
		}

		/// <summary>
		/// Each array element goes through the int conversion, and a string token is delegated to
		/// ParseIntList.
		/// </summary>
		internal static List<int> GetIntList(PreCompileWrapper wrapper, JObject json, string key)
		{
			List<int> list = new List<int>();
			JToken token = json.GetValue(key);
			if (token != null && token.Type == JTokenType.Array)
			{
				JArray array = token as JArray;
				if (array != null)
				{
					foreach (JToken item in array)
					{
						int value = (int)item;
						list.Add(value);
					}
				}
			}
			else if (token != null && token.Type == JTokenType.String)
			{
				return ParseIntList(wrapper, token.ToString());
			}
			return list;
		}

		internal static List<int> ParseIntList(PreCompileWrapper wrapper, string text)
		{
			List<int> list = new List<int>();
			if (IsEmptyJson(text) == false)
			{
				JArray array = JsonConvert.DeserializeObject(text) as JArray;
				foreach (JToken item in array)
				{
					int value = (int)item;
					list.Add(value);
				}
			}
			return list;

		}

		/// <summary>
		/// 保存Json到指定目录，文件名为属性名加扩展名
		/// </summary>
		/// <param name="wrapper"></param>
		/// <param name="list"></param>
		/// <param name="dir"></param>
		/// <param name="attrName"></param>
		internal static void SaveAttrListToFile<T>(PreCompileWrapper wrapper, List<T> list, string dir, string attrName) where T : BaseAttr, new()
		{
			// For dir "out" and attrName "items", the path is Path.Combine("out", "items" + the
			// ResourceKeys.allz() suffix). LoadAttrList builds the same path.
			var path = Path.Combine(dir, attrName + ResourceKeys.allz());
			WriteAttrList(wrapper, list, path);
		}


		/// <summary>
		/// Items are written in list order as indented JSON, one object per attribute, and
		/// ReadAttrList reads this shape back.
		/// </summary>
		internal static void WriteAttrList<T>(PreCompileWrapper wrapper, List<T> list, string path) where T : BaseAttr, new()
		{
			JArray array = new JArray();
			foreach (T item in list)
			{
				var attr=(BaseAttr)item;
				var attrJson=new JObject ();
				attr.SaveBindingsJson(attrJson, wrapper);
				array.Add(attrJson);
			}
			WriteJsonArray(wrapper, array, path);
		}

		internal static void WriteJsonArray(PreCompileWrapper wrapper, JArray array, string path)
        {
			string text = JsonConvert.SerializeObject(array, Newtonsoft.Json.Formatting.Indented);
			WriteTextFile(path, text);
		}

		internal static void WriteTextFile(string path, string text)
        {
			// The existing file is deleted first, so the append below creates a fresh file holding
			// only this text.
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			File.AppendAllText(path, text, Encoding.UTF8);
		}


		/// <summary>
		/// 保存Json到指定目录，文件名为属性名加扩展名
		/// </summary>
		/// <param name="wrapper"></param>
		/// <param name="attr"></param>
		/// <param name="dir"></param>
		/// <param name="attrName"></param>
		internal static void SaveAttrToFile<T>(PreCompileWrapper wrapper, T attr, string dir, string attrName) where T : BaseAttr, new()
		{
			// Uses the same path scheme as SaveAttrListToFile, so LoadAttr with the same dir and
			// attrName reads this file back.
			string path = Path.Combine(dir, attrName + ResourceKeys.allz());
			WriteAttr(wrapper, attr, path);
		}
		private static void WriteAttr<T>(PreCompileWrapper wrapper, T attr, string path) where T : BaseAttr, new()
		{
			BaseAttr baseAttr = attr;
			JObject attrJson = new JObject();
			baseAttr.SaveBindingsJson(attrJson, wrapper);
			string text = JsonConvert.SerializeObject(attrJson, Newtonsoft.Json.Formatting.Indented);
			WriteTextFile(path, text);
		}
		/// <summary>
		/// 加载指定目录指定名称的Json文件列表
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="wrapper"></param>
		/// <param name="dir"></param>
		/// <param name="attrName"></param>
		/// <returns></returns>
		internal static List<T> LoadAttrList<T>(PreCompileWrapper wrapper, string dir, string attrName) where T : BaseAttr, new()
		{
			string path = Path.Combine(dir, attrName + ResourceKeys.allz());
			return ReadAttrList<T>(wrapper, path);
		}
		/// <summary>
		/// The file must contain a JSON array whose every element is an object, because the loop
		/// casts each element to JObject.
		/// </summary>
		internal static List<T> ReadAttrList<T>(PreCompileWrapper wrapper, string path) where T : BaseAttr, new()
		{
			JArray array = JsonConvert.DeserializeObject(File.ReadAllText(path, Encoding.UTF8)) as JArray;
			List<T> list = new List<T>();
			foreach (JObject itemJson in array)
			{
				T attr = new T();
				attr.LoadBindingsJson(itemJson, wrapper);
				list.Add(attr);
			}
			return list;
		}
		/// <summary>
		/// 加载指定目录指定名称的Json对象
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="wrapper"></param>
		/// <param name="dir"></param>
		/// <param name="attrName"></param>
		/// <returns></returns>
		internal static T LoadAttr<T>(PreCompileWrapper wrapper, string dir, string attrName) where T : BaseAttr, new()
		{
			string path = Path.Combine(dir, attrName + ResourceKeys.allz());
			return ReadAttr<T>(wrapper, path);
		}

		/// <summary>
		/// The file content is parsed and passed as a JObject to a fresh T. Text that is not an
		/// object reaches LoadBindingsJson as null.
		/// </summary>
		internal static T ReadAttr<T>(PreCompileWrapper wrapper, string path) where T : BaseAttr, new()
		{
			JObject attrJson = JsonConvert.DeserializeObject(File.ReadAllText(path, Encoding.UTF8)) as JObject;
			T attr = new T();
			attr.LoadBindingsJson(attrJson, wrapper);
			return attr;
		}
		internal static T ParseAttr<T>(PreCompileWrapper wrapper, string text) where T : BaseAttr, new()
        {
			JObject attrJson = JsonConvert.DeserializeObject(text) as JObject;
			T attr = new T();
			attr.LoadBindingsJson(attrJson, wrapper);
			return attr;
		}

		/// <summary>
		/// Same empty-text handling as ParseStringList, and every array element must be an object.
		/// </summary>
		internal static List<T> ParseAttrList<T>(PreCompileWrapper wrapper, string text) where T : BaseAttr, new()
		{
			List<T> list = new List<T>();
			if (IsEmptyJson(text) == false)
			{
				JArray array = JsonConvert.DeserializeObject(text) as JArray;
				foreach (JObject itemJson in array)
				{
					T attr = new T();
					attr.LoadBindingsJson(itemJson, wrapper);
					list.Add(attr);
				}
			}
			return list;
		}

		/// <summary>
		/// 一个JToken的值覆盖另一个JToken的值，如果相同以source为准
		/// </summary>
		/// <param name="target"></param>
		/// <param name="source"></param>
		internal static void MergeObjects(JObject target, JObject source)
		{
			foreach (JProperty property in source.Properties())
			{
				string name = property.Name;
				if (HasProperty(target, name) == true)
				{
					JToken targetValue = target.GetValue(name);
					if (targetValue != null && targetValue.Type == JTokenType.Object && targetValue.HasValues)
					{
						JToken sourceValue = source.GetValue(name);
						// A source string containing '}' is treated as serialized JSON and parsed,
						// so it can merge into the target object.
						if (sourceValue.Type == JTokenType.String)
						{
							string text = (string)sourceValue;
							if (string.IsNullOrEmpty(text) == false && text.Contains('}'))
							{
								sourceValue = JsonConvert.DeserializeObject(text) as JObject;
							}
						}
						MergeObjects(targetValue as JObject, sourceValue as JObject);

					}
					else
					{
						target[name] = source.GetValue(name);
					}
				}
				else
				{
					target.Add(name, source.GetValue(name));
				}
			}
		}

		/// <summary>
		/// Scans the properties for an exact, case-sensitive name match.
		/// </summary>
		private static bool HasProperty(JObject json, string name)
		{
			foreach (JProperty property in json.Properties())
			{
				if (property.Name == name)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Blank text or either of the two marker strings from ResourceKeys, compared after
		/// trimming, counts as empty. Callers then skip parsing.
		/// </summary>
		internal static bool IsEmptyJson(string text)
        {
			if (string.IsNullOrWhiteSpace(text))
			{
				return true;
			}
			if (text.Trim()== ResourceKeys.aizy()||text.Trim()==ResourceKeys.aizz())
			{
				return true;
			}
			return false;
		}
		#endregion
	}
}
