/*
 * Holds two small text parsers and an SMTP sender that share no state. HtmlAttributes and CssStyle
 * parse a fragment once, in the constructor, into a name/value collection that their get, set and
 * remove methods edit. Their ToString writes that collection back as attribute or style text.
 * SendMail builds a System.Net.Mail message from address lists, attachment paths and a body, then
 * sends it with the given credentials. It reports failure as false, with the exception message
 * appended to the caller's builder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Net.Mail;

namespace Storage
{
    #region 工具类
    /// <summary>
    /// Every read and edit goes straight to the collection, which is filled by Parse or left empty
    /// by the parameterless constructor.
    /// </summary>
    class HtmlAttributes
    {
        System.Collections.Specialized.NameValueCollection _attributes;

        // 构造函数
        internal HtmlAttributes()
        {
            _attributes = new System.Collections.Specialized.NameValueCollection();
        }

        internal HtmlAttributes(string attribText)
        {
            _attributes = Parse(attribText);
        }

        // 静态方法
        // 将标记属性文本解析为名称/值对的集合
        static internal System.Collections.Specialized.NameValueCollection Parse(string attribText)
        {
            // Tracing a="1" b='x': 'a' at index 0 starts a name and '=' ends it. The double quote
            // opens the value 1, and the next double quote stores a=1 and clears both builders.
            // The space starts name b, and the single-quoted x is stored the same way.
            System.Collections.Specialized.NameValueCollection attributes = new System.Collections.Specialized.NameValueCollection();

            if (!String.IsNullOrEmpty(attribText))
            {
                // inName is set after a space or at the first char and cleared at '='; quoteChar
                // remembers which quote opened a value, so the other kind is kept as text inside
                // it.
                int i = 0;
                int n = attribText.Length;
                bool inQuote = false;
                bool inName = false;
                System.Text.StringBuilder nameBuilder = new System.Text.StringBuilder();
                System.Text.StringBuilder valueBuilder = new System.Text.StringBuilder();
                char quoteChar = '\x0000';

                while (i < n)
                {
                    char ch = attribText[i];

                    if (ch == '"' || ch == '\'')
                    {
                        if (quoteChar == '\x0000' || quoteChar == ch)
                        {
                            // 引号可逐个进入
                            quoteChar = ch;
                            inQuote = !inQuote;
                            // A closing quote outside a name stores a pair only when both builders
                            // are non-empty, so a="" and unquoted values like a=3 leave no entry.
                            if (!inName && !inQuote)
                            {
                                quoteChar = '\x0000';
                                if (nameBuilder.Length > 0 && valueBuilder.Length > 0)
                                {
                                    // Names are lowercased and values HTML-decoded; a repeated
                                    // name overwrites the earlier value.
                                    attributes[nameBuilder.ToString().ToLower()] = System.Web.HttpUtility.HtmlDecode(valueBuilder.ToString());
                                    nameBuilder.Length = 0;
                                    valueBuilder.Length = 0;
                                }
                            }
                            i++;
                            continue;
                        }
                    }

                    if (inName && ch == '=')
                    {
                        inName = false;
                        i++;
                        continue;
                    }

                    // 如果只有一个空格，则直接跳过，查找attribute
                    if (!inQuote)
                    {
                        if (ch == ' ')
                        {
                            inName = true;
                            i++;
                            continue;
                        }
                        else if (i == 0)
                        {
                            inName = true;
                            i++;
                            nameBuilder.Append(ch);
                            continue;
                        }
                    }

                    if (inName)
                    {
                        nameBuilder.Append(ch);
                    }

                    if (inQuote)
                    {
                        valueBuilder.Append(ch);
                    }

                    i++;
                }
            }
            return attributes;
        }

        // 公用方法
        internal string GetAttribute(string name)
        {
            return _attributes[name];
        }

        internal System.Collections.Specialized.NameValueCollection GetAttributes()
        {
            return _attributes;
        }

        internal void RemoveAttribute(string name)
        {
            _attributes.Remove(name);
        }

        internal void SetAttribute(string name, string value)
        {
            _attributes[name] = value;
        }

        // 重载ToString输出完整属性文本
        public override string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            for (int i = 0, n = _attributes.Count; i < n; i++)
            {
                // Pairs are space-separated as name="value" with values HTML-encoded; a name with
                // an empty value is written bare, followed by a space.
                if (i > 0) builder.Append(' ');
                builder.Append(_attributes.Keys[i]);
                if (!String.IsNullOrEmpty(_attributes[i]))
                {
                    builder.Append("=\"");
                    builder.Append(System.Web.HttpUtility.HtmlEncode(_attributes[i]));
                    builder.Append('\"');
                }
                else builder.Append(' ');
            }
            return builder.ToString();
        }
    }
    // cssStyle 辅助类
    class CssStyle
    {
        /// <summary>
        /// Style pairs from the constructor text or set later; Parse does not trim, so "color: red"
        /// stores the value " red".
        /// </summary>
        System.Collections.Specialized.NameValueCollection _attributes;

        internal CssStyle()
        {
            _attributes = new System.Collections.Specialized.NameValueCollection();
        }

        internal CssStyle(string styleText)
        {
            _attributes = Parse(styleText);
        }

        // 公用方法
        internal string GetStyle(string name)
        {
            return _attributes[name];
        }

        internal System.Collections.Specialized.NameValueCollection GetStyles()
        {
            return _attributes;
        }

        internal void RemoveStyle(string name)
        {
            _attributes.Remove(name);
        }

        internal void SetStyle(string name, string value)
        {
            _attributes[name] = value;
        }

        // 静态方法
        // 将标记属性文本解析为名称/值对的集合
        static internal System.Collections.Specialized.NameValueCollection Parse(string styleText)
        {
            System.Collections.Specialized.NameValueCollection attribCollc = new System.Collections.Specialized.NameValueCollection();
            if (!String.IsNullOrEmpty(styleText))
            {
                int i = 0;
                int n = styleText.Length;
                bool isValue = false;
                bool isName = true;
                string name = String.Empty;
                string value = String.Empty;

                // Tracing color:red;width:10px: ':' switches from name to value, ';' stores
                // color=red and resets both, and the end of the text stores width=10px. A trailing
                // name with no ':' adds nothing.
                while (i < n)
                {
                    char ch = styleText[i];
                    if (ch == ':')
                    {
                        isName = false;
                        isValue = true;
                        value = String.Empty;
                        i++;
                    }
                    else if (ch == ';')
                    {
                        attribCollc[name] = value;
                        name = String.Empty;
                        value = String.Empty;
                        isName = true;
                        isValue = false;
                        i++;
                    }
                    else
                    {
                        if (isName)
                        {
                            name += ch;
                        }
                        if (isValue)
                        {
                            value += ch;
                        }
                        i++;
                        if (isValue && i == n)
                        {
                            attribCollc[name] = value;
                            return attribCollc;
                        }
                        continue;
                    }
                }
            }
            return attribCollc;
        }

        // 重载ToString输出完整属性文本
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Writes name:value; per pair, or name; for an empty value, which Parse reads back as
            // the same pairs.
            for (int i = 0, n = _attributes.Count; i < n; i++)
            {
                sb.Append(_attributes.Keys[i]);
                if (!String.IsNullOrEmpty(_attributes[i]))
                {
                    sb.Append(':');
                    sb.Append(_attributes[i]);
                }
                sb.Append(';');
            }
            return sb.ToString();
        }
    }
    #endregion

    class MailSender
    {
        /// <summary>
        /// Returns false without touching sb when mailFrom is empty or mailTo is null. Any later
        /// failure is caught, such as a malformed address, a missing attachment file or an SMTP
        /// error, and its message is appended to sb. So sb must be non-null whenever a send can
        /// fail.
        /// </summary>
        internal static bool SendMail(string mailFrom, string nameFrom, string[] mailTo, string[] cc, string[] bcc, string subject, string body, string smtpHost, string username, string password, bool isHtml, ref StringBuilder sb, params string[] attachments)
        {
            if (String.IsNullOrEmpty(mailFrom))
            {
                return false;
            }
            if (mailTo == null)
            {
                return false;
            }

            bool retVal = false;
            MailMessage mm = new MailMessage();
            try
            {
                mm.From = new MailAddress(mailFrom, nameFrom);
                mm.Subject = subject;
                mm.Body = body;
                mm.IsBodyHtml = isHtml;

                if (mailTo != null)
                {
                    foreach (string mail in mailTo)
                    {
                        mm.To.Add(mail);
                    }
                }

                if (cc != null)
                {
                    foreach (string mail in cc)
                    {
                        mm.CC.Add(mail);
                    }
                }

                if (bcc != null)
                {
                    foreach (string mail in bcc)
                    {
                        mm.Bcc.Add(mail);
                    }
                }

                if (attachments != null)
                {
                    // Each non-empty entry is opened as a file-path attachment; null or empty
                    // entries are skipped.
                    foreach (string address in attachments)
                    {
                        if (!String.IsNullOrEmpty(address))
                        {
                            Attachment ma = new Attachment(address);
                            mm.Attachments.Add(ma);
                        }
                    }
                }

                mm.BodyEncoding = System.Text.Encoding.UTF8;

                // With no smtpHost, "smtp." is prefixed to the host part of the sender's address,
                // so a sender at domain d is sent through smtp.d.
                SmtpClient smtp = new SmtpClient(String.IsNullOrEmpty(smtpHost) ? "smtp." + mm.From.Host : smtpHost);
                smtp.UseDefaultCredentials = false;
                // Default credentials are switched off, and username and password are always
                // supplied, even when they are empty.
                smtp.Credentials = new NetworkCredential(username, password);
                smtp.Send(mm);

                retVal = true;
            }
            catch (Exception ex)
            {
                retVal = false;
                sb.Append(ex.Message);
            }
            finally
            {
                // Disposing the message also disposes its attachments, releasing the opened files
                // whether or not the send succeeded.
                mm.Dispose();
            }
            return retVal;
        }
    }
}
