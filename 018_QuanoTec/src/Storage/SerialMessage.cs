/*
 * Converts JSON text to XML with Newtonsoft's DeserializeXmlNode and can split the result into one
 * XML string per top-level node; it also defines LogEntry, the record Logger queues before writing
 * to SQLite. SplitChildXml rebuilds each node through BuildNodeXml: a child whose name matches a
 * resource key contributes its own children as elements, and every other child becomes an
 * attribute holding its inner text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Newtonsoft.Json;

namespace Storage
{
    /// <summary>
    /// JSON 转 XML 工具
    /// </summary>
    internal class XmlConverter
    {
        internal static string ToXmlString(string c)
        {
            // DeserializeXmlNode needs the JSON to have a single root property; other shapes throw
            // before any XML is produced.
            return JsonConvert.DeserializeXmlNode(c).OuterXml;
        }

        internal static string[] SplitChildXml(string c)
        {
            List<string> list = new List<string>();
            XmlDocument xmlDocument = JsonConvert.DeserializeXmlNode(c);
            // json 默认添加对象头为 xmldocument 以此来去处
            foreach (XmlNode node in xmlDocument.ChildNodes)
            {
                list.Add(BuildNodeXml(xmlDocument, node));
            }
            return list.ToArray();
        }

        private static string BuildNodeXml(XmlDocument c, XmlNode e)
        {
            // Created by the same document, so children can be moved under it without importing
            // them.
            XmlNode node = c.CreateNode(XmlNodeType.Element, e.Name, null);
            foreach (XmlNode e1 in e.ChildNodes)
            {
                if (e1.Name == Core2.ResourceKeys.anin())
                {
                    // ToList copies the children first because AppendChild moves each node out of
                    // e1, which would change the collection being enumerated; the source document
                    // loses those nodes.
                    foreach (XmlNode e2 in e1.ChildNodes.Cast<XmlNode>().ToList())
                    {
                        node.AppendChild(e2);
                    }
                    continue;
                }
                // If two children share a name, Append replaces the earlier attribute, so the last
                // value wins.
                XmlAttribute attribute = c.CreateAttribute(e1.Name);
                attribute.Value = e1.InnerText;
                node.Attributes.Append(attribute);
            }
            return node.OuterXml;
        }
    }

    /// <summary>
    /// 日志信息队列数据结构
    /// </summary>
    internal class LogEntry
    {
        /// <summary>
        /// Strings default to empty except message, which stays null until set.
        /// </summary>
        private string eventCode = string.Empty;
        private DateTime logTime;
        /// <summary>
        /// 日志级别
        /// </summary>
        private QuanoTec.Util.Com.LogType category;

        private string message;
        private string location = string.Empty;
        private string remoteIp = string.Empty;
        private string userSerialNo = string.Empty;
        private string userId = string.Empty;
        private int projectId;

        /// <summary>
        /// Public read and internal write; Logger passes the value straight into the insert.
        /// </summary>
        public int ProjectId
        {
            get { return projectId; }
            internal set { projectId = value; }
        }

        internal string EventCode
        {
            get { return eventCode; }
            set { eventCode = value; }
        }

        internal DateTime LogTime
        {
            get { return logTime; }
            set { logTime = value; }
        }

        internal QuanoTec.Util.Com.LogType Category
        {
            get { return category; }
            set { category = value; }
        }

        internal string Message
        {
            get { return message; }
            set { message = value; }
        }

        internal string Location
        {
            get { return location; }
            set { location = value; }
        }

        internal string RemoteIp
        {
            get { return remoteIp; }
            set { remoteIp = value; }
        }

        internal string UserSerialNo
        {
            get { return userSerialNo; }
            set { userSerialNo = value; }
        }

        internal string UserId
        {
            get { return userId; }
            set { userId = value; }
        }
    }
}
