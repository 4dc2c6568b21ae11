/*
 * Builds XmlDocument content and reads text back from it. CreateDocument starts a document with a
 * declaration whose version, encoding and standalone values come from ResourceKeys. AppendElement
 * then adds the root, and the child, text and Base64 helpers attach nodes under a parent.
 * SelectTextOrDefault reads text by XPath, and EscapeXml replaces special characters with strings
 * from ResourceKeys.
 */
using System;
using System.Text;
using System.Xml;
using Core2;

namespace Storage
{
    internal class XmlHelper2
    {
        internal static XmlDocument CreateDocument()
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration declaration = doc.CreateXmlDeclaration(ResourceKeys.apft(), ResourceKeys.ajwt(), ResourceKeys.amck());
            doc.AppendChild(declaration);
            return doc;
        }

        internal static XmlElement AppendElement(XmlDocument doc, string name)
        {
            XmlElement element = doc.CreateElement(name);
            // The element becomes the document root; a second call on the same document fails
            // because a document holds only one root element.
            doc.AppendChild(element);
            return element;
        }

        internal static XmlElement AppendChildElement(XmlDocument doc, XmlElement parent, string name)
        {
            XmlElement element = doc.CreateElement(name);
            parent.AppendChild(element);
            return element;
        }

        internal static XmlElement AppendTextElement(XmlDocument doc, XmlElement parent, string name, string text)
        {
            XmlElement element = doc.CreateElement(name);
            element.InnerText = text;
            parent.AppendChild(element);
            return element;
        }

        internal static XmlElement AppendBinaryElement(XmlDocument doc, XmlElement parent, string name, byte[] data)
        {
            // Stores bytes as Base64 text, so {1, 2, 3} becomes "AQID".
            return AppendTextElement(doc, parent, name, Convert.ToBase64String(data));
        }

        /// <summary>
        /// Passing a null default means a missing or empty node yields string.Empty, never null.
        /// </summary>
        internal static string GetElementText(XmlDocument doc, string xpath)
        {
            return SelectTextOrDefault(doc, xpath, null);
        }

        internal static string SelectTextOrDefault(XmlDocument doc, string xpath, string defaultValue)
        {
            XmlNode node = doc.SelectSingleNode(xpath);
            // A node with empty text is treated the same as a missing node.
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                return node.InnerText;
            }
            return string.IsNullOrEmpty(defaultValue) ? string.Empty : defaultValue;
        }

        internal static string EscapeXml(string text)
        {
            // Null passes through unchanged.
            if (text == null)
            {
                return null;
            }
            StringBuilder sbr = new StringBuilder();
            foreach (char ch in text)
            {
                switch (ch)
                {
                    case '\n':
                        sbr.Append(ResourceKeys.apfu());
                        break;
                    case '\r':
                        sbr.Append(ResourceKeys.apfv());
                        break;
                    // Every '&' is replaced, including ones in already escaped input, so escaping
                    // the same text twice changes it again.
                    case '&':
                        sbr.Append(ResourceKeys.apfw());
                        break;
                    case '\'':
                        sbr.Append(ResourceKeys.apfx());
                        break;
                    case '"':
                        sbr.Append(ResourceKeys.apfy());
                        break;
                    case '<':
                        sbr.Append(ResourceKeys.apfz());
                        break;
                    case '>':
                        sbr.Append(ResourceKeys.apga());
                        break;
                    default:
                        sbr.Append(ch);
                        break;
                }
            }
            return sbr.ToString();
        }
    }
}
