/*
 * Builds a MIME message and sends it over SMTP with MailKit, returning a ZmReturnMsg instead of
 * throwing. Recipient and CC tables map each address key to a display name. As the message is
 * built, the code appends each step to sendLog. On failure that log is added to the error text,
 * which shows how far the build and send got before the exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MailKit.Net.Smtp;
using MimeKit;
using Core2;

namespace com.jalvanix.ixritec.appcom.common.framework;

public class EMailUtil
{
    /// <summary>
    /// sendAccountName serves both as the sender address and as the SMTP login name. Each
    /// accessoryList item supplies a file path and an attachment name under two ResourceKeys
    /// entries.
    /// </summary>
    public static ZmReturnMsg SendMail(string smtpHost, int smtpPort, bool useSsl, string authenticatePassword,
        string sendAccountName,
        string sendTitleName, ZmHash receiverList, ZmHash? ccList, string mailSubject, bool isHtml, string sendContent,
        ZmHashList accessoryList)
    {
        var mimeMessage = new MimeMessage();
        var sendLog = new StringBuilder();
        try
        {
            mimeMessage.From.Add(new MailboxAddress(sendTitleName, sendAccountName));
            sendLog.AppendLine(ResourceKeys.akoa() + sendAccountName + ResourceKeys.akob());
            var toMailboxList = new List<MailboxAddress>();
            foreach (var k in receiverList.Keys)
            {
                toMailboxList.Add(new MailboxAddress(receiverList.GetStringValue(k), k));
                sendLog.AppendLine(ResourceKeys.akoc() + k + ResourceKeys.aiym() + receiverList.GetStringValue(k));
            }

            mimeMessage.To.AddRange(toMailboxList);
            // A null or empty CC table adds no Cc header.
            if (ccList != null && ccList.Count > 0)
            {
                foreach (var k in ccList.Keys)
                {
                    mimeMessage.Cc.Add(new MailboxAddress(ccList.GetStringValue(k), k));
                    sendLog.AppendLine(ResourceKeys.akod() + k + ResourceKeys.aiym() + ccList.GetStringValue(k));
                }
            }

            mimeMessage.Subject = mailSubject;
            sendLog.AppendLine(ResourceKeys.akoe() + mailSubject);
            // The text part sits inside its own multipart, which is then nested in body, so the
            // attachments are placed alongside the text part.
            var content = new Multipart(ResourceKeys.akof());
            if (isHtml)
            {
                content.Add(new TextPart(ResourceKeys.ajwq()) { Text = sendContent });
                sendLog.AppendLine(ResourceKeys.akog() + sendContent);
            }
            else
            {
                content.Add(new TextPart(ResourceKeys.akoh()) { Text = sendContent });
                sendLog.AppendLine(ResourceKeys.akoi() + sendContent);
            }

            // The using declaration disposes body only when the method exits, which is after the
            // send.
            using var body = new Multipart(ResourceKeys.akoj());
            body.Add(content);
            if (accessoryList != null)
            {
                foreach (ZmHash item in accessoryList)
                {
                    var filePath = item.GetStringValue(ResourceKeys.akei());
                    var fileName = item.GetStringValue(ResourceKeys.ajwu());
                    sendLog.AppendLine(ResourceKeys.akok() + filePath);
                    sendLog.AppendLine(ResourceKeys.akol() + fileName);
                    // File.OpenRead throws if the path cannot be opened. That exception is caught
                    // below and returned as an error that includes the log so far.
                    var attachment = new MimePart
                    {
                        Content = new MimeContent(File.OpenRead(filePath))
                    };
                    // The disposition, Base64 encoding and IsAttachment flag mark this part as a
                    // downloadable file under fileName.
                    attachment.ContentDisposition = new ContentDisposition(ResourceKeys.akom());
                    attachment.ContentTransferEncoding = ContentEncoding.Base64;
                    attachment.FileName = fileName;
                    attachment.IsAttachment = true;
                    body.Add(attachment);
                }
            }

            mimeMessage.Body = body;
            using var client = new SmtpClient();
            // Connect, Authenticate, Send and Disconnect run in that order. The host, port and SSL
            // lines reach the log only if Connect succeeded.
            client.Connect(smtpHost, smtpPort, useSsl);
            sendLog.AppendLine(ResourceKeys.akon() + smtpHost);
            sendLog.AppendLine(ResourceKeys.akoo() + smtpPort);
            sendLog.AppendLine(ResourceKeys.akop() + useSsl);
            client.Authenticate(sendAccountName, authenticatePassword);
            client.Send(mimeMessage);
            client.Disconnect(true);
            return ZmReturnMsg.OkMsg();
        }
        catch (Exception exception)
        {
            // Only one level of inner exception is added to the message.
            var ss = exception.Message;
            if (exception.InnerException != null)
            {
                ss += ResourceKeys.akoq() + exception.InnerException.Message;
            }

            return ZmReturnMsg.ErrorMsg(ss + ResourceKeys.akor() + sendLog);
        }
    }
}
