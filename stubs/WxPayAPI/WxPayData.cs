// Stands in for WxPayAPI.WxPayData of the WeChat Pay SDK (not served): the sorted parameter set of a request or
// answer, with its url form, XML form and MD5 signature.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace WxPayAPI
{
    public class WxPayData
    {
        // 参数按名字排序，签名和url都依此顺序
        private SortedDictionary<string, object> m_values = new SortedDictionary<string, object>();

        public void SetValue(string key, object value)
        {
            m_values[key] = value;
        }

        public object GetValue(string key)
        {
            m_values.TryGetValue(key, out object o);
            return o;
        }

        public bool IsSet(string key)
        {
            return m_values.TryGetValue(key, out object o) && o != null;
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

        public string ToXml()
        {
            StringBuilder xml = new StringBuilder("<xml>");
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                if (pair.Value is int || pair.Value is long)
                {
                    xml.Append('<').Append(pair.Key).Append('>').Append(pair.Value).Append("</").Append(pair.Key).Append('>');
                }
                else
                {
                    xml.Append('<').Append(pair.Key).Append("><![CDATA[").Append(pair.Value).Append("]]></").Append(pair.Key).Append('>');
                }
            }
            return xml.Append("</xml>").ToString();
        }

        /// <summary>
        /// Reads the children of the xml root into the set, every value as a string.
        /// </summary>
        public SortedDictionary<string, object> FromXml(string xml)
        {
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            foreach (XmlNode node in doc.FirstChild.ChildNodes)
            {
                if (node is XmlElement element)
                {
                    m_values[element.Name] = element.InnerText;
                }
            }
            return m_values;
        }

        /// <summary>
        /// MD5 of the url form followed by &amp;key=, in upper-case hex.
        /// </summary>
        public string MakeSign(string key)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(ToUrl() + "&key=" + key));
            return Convert.ToHexString(hash);
        }

        public bool CheckSign(string key)
        {
            return IsSet("sign") && GetValue("sign").ToString() == MakeSign(key);
        }
    }
}
