/*
 * Wraps a settings JSON document in three dictionaries and merges default key/value pairs, either
 * into a caller's dictionary or into a nested object of a JSON string. FromJson builds an
 * instance, MergeDefaults pushes its DefaultValues into a caller dictionary, and GetValue reads
 * Values. MergeIntoJson is static and works on raw JSON text instead.
 */
using System.Collections.Generic;
using System.Data.Common;
using QuanoTec.Util.Com;
using QuanoTec.Util;

namespace DataAccess2
{
    internal class JsonSettings
    {

        public Dictionary<string, string> DefaultValues = new Dictionary<string, string>();

        public Dictionary<string, object> Extras = new Dictionary<string, object>();

        internal static JsonSettings FromJson(string _json)
        {
            // Null or empty input becomes an empty object, so the result carries the initialised
            // empty dictionaries instead of a null instance.
            if (string.IsNullOrEmpty(_json))
            {
                _json = $"{{}}";
            }
            JsonSettings _conn = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonSettings>(_json);
            return _conn;
        }

        /// <summary>
        /// _exta_dict 参数如果有 就不赋值了，以些参数为准
        /// </summary>
        internal void MergeDefaults(Dictionary<string, string> _exta_dict)
        {
            // Keys already in _exta_dict win, and only missing keys get the default, so defaults
            // {a:1,b:2} merged into {a:9} give {a:9,b:2}. The caller's dictionary is changed in
            // place.
            if (this.DefaultValues != null && this.DefaultValues.Count > 0)
            {
                foreach (var _kt in this.DefaultValues.Keys)
                {
                    if (!_exta_dict.ContainsKey(_kt))
                    {
                        _exta_dict.Add(_kt, this.DefaultValues[_kt]);
                    }
                }
            }
        }

        internal static string MergeIntoJson(string json, Dictionary<string, string> _url)
        {
            Newtonsoft.Json.Linq.JObject _s_arr;
            // json must be empty or hold a JSON object; anything else, such as an array, leaves
            // _s_arr null.
            if (string.IsNullOrEmpty(json))
            {
                _s_arr = new Newtonsoft.Json.Linq.JObject();
            }
            else
            {
                _s_arr = Newtonsoft.Json.JsonConvert.DeserializeObject(json) as Newtonsoft.Json.Linq.JObject;
            }
            Newtonsoft.Json.Linq.JProperty _ext = _s_arr.Property(OBF.F("exta_dict"));
            Newtonsoft.Json.Linq.JObject _s_exta_dict;
            // When the nested object is absent it is created and attached first, so the adds below
            // end up inside the returned JSON.
            if (_ext == null)
            {
                _s_exta_dict = new Newtonsoft.Json.Linq.JObject();
                _s_arr.Add(OBF.F("exta_dict"), _s_exta_dict);
            }
            else
            {
                _s_exta_dict = _s_arr.GetValue(_ext.Name) as Newtonsoft.Json.Linq.JObject;
            }

            foreach (var _td in _url.Keys)
            {
                // Keys already in the nested object keep their JSON value, so {k:1} merged with
                // {k:2,m:3} yields {k:1,m:3}.
                if (_s_exta_dict.Property(_td) == null)
                {
                    _s_exta_dict.Add(_td, _url[_td]);
                }
            }
            return _s_arr.ToString();
        }

        /// <summary>
        /// Returns an empty string, not null, when Values is null or the key is missing.
        /// </summary>
        internal string GetValue(string _key)
        {
            if (this.Values != null && this.Values.ContainsKey(_key))
            {
                return this.Values[_key];
            }
            return string.Empty;
        }

        public Dictionary<string, string> Values = new Dictionary<string, string>();
    }
}
