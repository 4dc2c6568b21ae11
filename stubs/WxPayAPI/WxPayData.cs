// Stands in for WxPayAPI.WxPayData of the WeChat Pay SDK (not served): the sorted parameter set of a request,
// with its url form.
using System;
using System.Collections.Generic;
using System.Text;

namespace WxPayAPI
{
    public class WxPayData
    {
        // 参数按名字排序，url依此顺序
        private SortedDictionary<string, object> m_values = new SortedDictionary<string, object>();

        public void SetValue(string key, object value)
        {
            m_values[key] = value;
        }

        /// <summary>
        /// key=value pairs joined by &amp;, leaving out sign and empty values.
        /// </summary>
        public string ToUrl()
        {
            StringBuilder buff = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                if (pair.Value == null)
                {
                    throw new InvalidOperationException("WxPayData内部含有值为null的字段!");
                }
                if (pair.Key != "sign" && pair.Value.ToString() != "")
                {
                    buff.Append(pair.Key).Append('=').Append(pair.Value).Append('&');
                }
            }
            return buff.ToString().TrimEnd('&');
        }
    }
}
