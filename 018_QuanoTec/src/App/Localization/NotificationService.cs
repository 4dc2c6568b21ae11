/*
 * Backs the message-service script class. It renders stored message templates and sends email and
 * SMS, reading settings from ZmConfig on each call. Templates come from LoadGenData's template
 * table, keyed first by message type and then matched by code. Placeholders written as {$name} are
 * filled from a caller-supplied hash. The request-scoped cache is taken from the current HTTP
 * context on first use and kept in a field, and the session, definition and settings properties
 * all reach through it.
 */
using System.Text.RegularExpressions;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Core;
using DataAccess2;
using Storage;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;

namespace App.Localization;

internal class NotificationService : IDbProvider
{
    private SystemDataCache _ctx = null;

    public string RenderText(string str)
    {
        return FlowHelper.TruncateFileName(str);
    }

    internal BaseProvider CurrentDb
    {
        get => this.GetCurDb();
    }

    public BaseProvider GetCurDb()
    {
        return AppEnvironment.GetCurBusinessDb();
    }

    internal SystemDataCache RequestScope
    {
        get
        {
            if (_ctx == null)
            {
                _ctx = HttpContextStatic.GetCurrentItem(Core2.ResourceKeys.akjo()) as SystemDataCache;
            }
            return _ctx;
        }
    }

    internal PickListCache SessionContext
    {
        get => this.RequestScope.GetContextInfo();
    }

    internal EntityResolver DataAccess {
        get => this.SessionContext.Definition;
    }

    internal CodeTableLookup TemplateRenderer {
        get => this.SessionContext.Settings;
    }

    /// <summary>
    /// Uses the session's settings lookup rather than the template table used by
    /// RenderTemplateWithData.
    /// </summary>
    public string RenderTemplate(string msgCode, object para)
    {
        return this.TemplateRenderer.LookupValue(msgCode, para);
    }

    public virtual string RenderTemplateWithData(string msgCode, int msgType, ZmHash paraHash)
    {
        // Example: content "Hi {$name}, {$x}" with name=Ann in paraHash gives "Hi Ann, ". A key
        // absent from the hash becomes empty, and a missing or empty template yields an empty
        // string.
        ZmHash hash = this.FindMsgTemplate(msgCode, msgType);
        if (hash == null || hash.GetCount() < 1)
        {
            return string.Empty;
        }
        string msg = hash.GetStringValue("content");
        // The lazy group stops at the first closing brace, so adjacent placeholders are matched
        // separately.
        Regex regex = new Regex(@"\{\$(.*?)\}");
        return regex.Replace(msg, (Match match) =>
        {
            string key = match.Groups[1].Value;
            if (paraHash.ContainsKey(key))
            {
                return paraHash.GetStringValue(key);
            }
            else
            {
                return string.Empty;
            }
        });
    }

    public virtual ZmHash FindMsgTemplate(string msgCode, int msgType)
    {
        // The type becomes a string key into the table, so 2 becomes "2". Only the first entry
        // whose code field equals msgCode is returned, and null means no match.
        string code = msgType.ToString() ?? "";
        ZmHash hash = LoadGenData.GetMsgTemplateData();
        if (hash.ContainsKey(code))
        {
            ZmHashList findMsgList = hash.GetHashListValue(code).FindByStringValue("code", msgCode);
            if (findMsgList.Count > 0)
            {
                return findMsgList.GetItemAt(0);
            }
        }
       
        return null;
    }

    public virtual ZmReturnMsg SendEmail(ZmHash mailhash, ZmHash replcElementHash, string msgCode, bool isBuildHtml, string ccStr, ZmHashList atts)
    {
        string smtp = ZmConfig.GetConfigString("EmailSmtp");
        // With no SMTP host configured, nothing is sent and an error message is returned.
        if ( StringUtil.IsNullOrEmpty( smtp))
        {
            return ZmReturnMsg.ErrorMsg("未设置邮件服务器");
        }

        int smtpport = ZmConfig.GetConfigInt("EmailSmtpPort");

        string reportEmail = ZmConfig.GetConfigString("EmailReportAccount");
        string reportPass = ZmConfig.GetConfigString("EmailReportPassword");
        string reportName = ZmConfig.GetConfigString("EmailReportName");
        // Any positive EmailUseSsl value turns SSL on.
        bool usessl = ZmConfig.GetConfigInt("EmailUseSsl")>0;
        return EMailUtil.SendMail(smtp, smtpport, usessl, reportEmail, reportPass, reportName, mailhash, replcElementHash, msgCode, isBuildHtml, ccStr, atts);
    }

    public virtual ZmReturnMsg SendSms(string mobileNo, ZmStringList vars, ZmHash textHash)
    {
        string addr = ZmConfig.GetConfigString("SmsServAddr");
        string key = ZmConfig.GetConfigString("SmsServKey");
        string uname = ZmConfig.GetConfigString("SmsServName");
        string pass = ZmConfig.GetConfigString("SmsServPass");
        // More than one variable takes the multi-send path and exactly one takes the single-send
        // path. With none, an OK message is returned without sending.
        if (vars.Count > 1)
        {
            return SmsSenderHelper.SendMutiSms(addr, key, uname, pass, mobileNo, vars, textHash);
        }
        else
        {
            if (vars.Count == 1)
            {
                return SmsSenderHelper.SendSingleSms(addr, key, uname, pass, mobileNo, vars[0], textHash);
            }
            else
            {
                return ZmReturnMsg.OkMsg("模板没有变量");
            }
        }
    }
}
