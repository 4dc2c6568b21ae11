/*
 * Resolves, creates, saves and removes per-request user sessions, all held in the shared
 * OnlineUserList.Instance and found by the id that GetSessionId returns. TryLogin checks the
 * current license against the count of online sessions for the project, fetches the user, settles
 * the culture and a region derived from the IP, then registers the new session and queues a
 * security log entry. TryChangePassword needs a session already registered for the request, checks
 * the old password's MD5 against the user's stored hash, and re-saves the session after the
 * service accepts the new hash. Logout logs the event, removes the session, clears the context
 * session and writes redirect content; when logging throws, the code sends an error mail instead
 * of failing.
 */
using DataAccess2;
using App.Localization;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using Storage;
using Services;
using Core2;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using System;
using System.Collections.Generic;

namespace Core
{
	internal static class AuthenticationHelper
	{
		internal const string AccessTokenKey = "access_token";

		internal static object SyncRoot = new object();

		/// <summary>
		/// Builds a session with no login behind it: the mobile flag comes from a header match, the
		/// culture from the server default and the IP from the request, and the user is filled from
		/// ResourceKeys values. The session is not registered here, so TryGetUserSession cannot
		/// find it until SaveSession is called.
		/// </summary>
		internal static UserSession CreateUserSession(ZmActiveContext context)
		{
			UserSession session = new UserSession
			{
				IsMobile = ClientFilter.MatchesHeader(context)
			};
			session.SetCultureId(Lang.ServerCultureTag);
			session.RemoteIP = context.Request.GetCurrentUserIp();
			session.SetAccount(ResourceKeys.aljy());
			SysUser user = new SysUser
			{
				SerialNo = ResourceKeys.aljy(),
				Name = ResourceKeys.avvo(),
				UserID = ResourceKeys.avvo(),
				LoginName = session.GetCultureId(),
				DisplayName = ResourceKeys.aljy()
			};
			session.CurrentUser = user;
			return session;
		}

		/// <summary>
		/// Thin wrapper over TryGetUserSessionCore; the outcome depends only on the context's
		/// session id.
		/// </summary>
		internal static bool TryGetUserSession(ZmActiveContext context, out UserSession userSession, bool isMobile)
		{
			return TryGetUserSessionCore(context, out userSession, isMobile);
		}

         /// <summary>
         /// Returns null when the context or its Session is null, otherwise Session.Id when it is
         /// non-empty.
         /// </summary>
         internal static string GetSessionId(ZmActiveContext context)
		{
			string text = null;
			if (context == null || context.Session == null)
			{
				return null;
			}
			text = context.Session.Id;
			if (!string.IsNullOrEmpty(text))
			{
				return text;
			}
			// Reached only when Session.Id is null or empty; a value in the query string keyed by
			// ResourceKeys.akiu() then identifies the session. If that is empty too, the empty
			// Session.Id is returned.
			text = context.Request.QueryString(ResourceKeys.akiu());
			if (string.IsNullOrEmpty(text))
			{
				text = context.Session.Id;
			}
			return text;
		}

		/// <summary>
		/// Fails in two ways: no usable session id, or no session registered under that id.
		/// userSession is null in both false cases.
		/// </summary>
		private static bool TryGetUserSessionCore(ZmActiveContext context, out UserSession userSession, bool isMobile)
		{
			string sessionID = GetSessionId(context);
			if (string.IsNullOrEmpty(sessionID))
			{
				userSession = null;
				return false;
			}
			userSession = OnlineUserList.Instance.Get(context, sessionID);
			if (userSession == null)
			{
				return false;
			}
			return true;
		}

		internal static void WriteMessage(ZmActiveRequest request, string text)
        {
            // The response body is the text returned by ResourceKeys.avvp().
            request.ResponseWriteText(ResourceKeys.avvp());
        }

		internal static void SaveSession(ZmActiveContext context, UserSession userSession)
        {
            // A null context is ignored; otherwise the session is added under the context so later
            // lookups by session id find it.
            if (context != null)
            {
                OnlineUserList.Instance.Add(context, userSession);
            }
        }

		internal static bool TryChangePassword(ZmActiveContext context, UserPassword password, ref StringBuilder message)
		{
			return TryChangePasswordCore(context, password, ref message);
		}

		/// <summary>
		/// Returns false with nothing appended when the request has no registered session; every
		/// other failure appends one localized message.
		/// </summary>
		private static bool TryChangePasswordCore(ZmActiveContext context, UserPassword password, ref StringBuilder message)
		{
			if (TryGetUserSession(context, out var session, false))
			{
				// The checks short-circuit, so only the first failing rule writes to message; the
				// null check on password runs first, so the property reads that follow cannot meet
				// a null object.
				if (!InputValidator.RequireNotNull(session.GetCultureId(), password, ResourceKeys.avvq(), ref message) || !InputValidator.RequireValue(session.GetCultureId(), password.ConfirmPassword, Lang.GetString(session.GetCultureId(), ResourceKeys.avvr()), ref message) || !InputValidator.RequireValue(session.GetCultureId(), password.NewPassword, Lang.GetString(session.GetCultureId(), ResourceKeys.avvs()), ref message) || !InputValidator.RequireValue(session.GetCultureId(), password.OldPassword, Lang.GetString(session.GetCultureId(), ResourceKeys.avvt()), ref message))
				{
					return false;
				}
				// Case-sensitive compare; a new password that differs from its confirmation fails
				// before any hashing or service call.
				if (string.Compare(password.NewPassword, password.ConfirmPassword) != 0)
				{
					string old2 = Lang.GetString(session.GetCultureId(), ResourceKeys.avvu());
					message.Append(old2);
					return false;
				}
				// The stored hash is read from CurrentUser.Phone, and the MD5 of the submitted old
				// password must match it exactly.
				if (string.Compare(CryptKit.MD5(password.OldPassword), session.CurrentUser.Phone) != 0)
				{
					string old3 = Lang.GetString(session.GetCultureId(), ResourceKeys.avvv());
					message.Append(old3);
					return false;
				}
				string text = CryptKit.MD5(password.NewPassword);
				// A new SysUser carrying only UserID and the new hash is what the service call
				// receives.
				SysUser user = new SysUser();
				user.UserID = session.CurrentUser.UserID;
				user.Phone = text;
				// On failure, the localized text is appended after anything the service itself
				// wrote to message.
				if (!BasicInstance<UserService>.Instance.RemoveRecord(session.GetCultureId(), user, ref message))
				{
					string old4 = Lang.GetString(session.GetCultureId(), ResourceKeys.avvw());
					message.Append(old4);
					return false;
				}
				// The in-memory hash changes only after the service succeeds, and the session is
				// saved again so a later change compares against the new hash.
				session.CurrentUser.Phone = text;
				SaveSession(context, session);
				return true;
			}
			return false;
		}

        /// <summary>
        /// 登入用户
        /// </summary>
        /// <param name="context">当前处理的活动上下文对象，用于处理和利用来自请求的上下文。</param>
        /// <param name="cultureTagName">如果服务器启用了多语言,客户端提交的语言标识。</param>
        /// <param name="usr">当前需要进行登入验证的用户提交用户名信息</param>
        /// <param name="remoteIp">客户端IP地址</param>
        /// <param name="isMobile">手机端</param>
        /// <param name="userSession">登入成后返回系统初始化的客户端会话信息，失败则为null</param>
        /// <param name="projectId">项目ID</param>
        /// <param name="message">错误信息</param>
        internal static bool TryLogin(ZmActiveContext context, string cultureTagName, SysUser usr, string remoteIp, bool isMobile, out UserSession userSession, int projectId, ref StringBuilder message)
        {
            return TryLoginCore(context, cultureTagName, usr, remoteIp, isMobile, out userSession, projectId, ref message);
        }

        /// <summary>
        /// 登入用户2.0
        /// </summary>
        /// <param name="context">当前上下文对象，用于处理和利用来自请求的上下文关系。</param>
        /// <param name="cultureTagName">文化标签名称，指定用户界面显示语言。</param>
        /// <param name="usr">用户对象，包含要登录用户的信息。</param>
        /// <param name="remoteIp">客户端IP地址，用于记录日志和解析地区信息。</param>
        /// <param name="isMobile">指示请求是否来自移动设备的标志。</param>
        /// <param name="userSession">成功登录后的用户会话对象，失败为null。</param>
        /// <param name="projectId">项目ID，用于关联用户会话与特定项目。</param>
        /// <param name="message">包含登录过程中产生的消息，如错误或成功信息。</param>
        /// <returns>返回一个布尔值，指示用户登录是否成功。</returns>
        private static bool TryLoginCore(ZmActiveContext context, string cultureTagName, SysUser usr, string remoteIp, bool isMobile, out UserSession userSession, int projectId, ref StringBuilder message)
        {
            // Set first so every false return leaves userSession null.
            userSession = null;
            //检查HTTP上下文是否为null
            if (context == null)
            {
                //生成未授权的响应
                message.Append(Lang.GetString(cultureTagName, ResourceKeys.avvx()));
                return false;
            }
            //根据是否是移动设备构建客户端IP信息字符串
            string text = ((!isMobile) ? ResourceKeys.avvy() : ResourceKeys.avvz()) + ResourceKeys.avwa() + context.Request.QueryHeaderString(ResourceKeys.anhc());
            if (AppEnvironment.CurLicense() == null)
            {
                message.Append(Lang.GetString(cultureTagName, ResourceKeys.avwb()));
                return false;
            }
            //筛选出有效用户会话列表
            List<UserSession> list = OnlineUserList.Instance.FilterList(context, true, projectId);
            //验证许可证状态
            LicenseVerifyResult result;
            LicenseManager.VerifyLicense(AppEnvironment.CurLicense(), list.Count, out result, ref message);
            // Each of the four listed results appends its own localized line and fails; any other
            // result continues to the user lookup.
            switch (result)
            {
                case LicenseVerifyResult.Error:
                    string resourceValue;
                    resourceValue = Lang.GetString(cultureTagName, ResourceKeys.avwc());
                    message.AppendLine(resourceValue);
                    return false;
                case LicenseVerifyResult.NotAuthorized:
                    resourceValue = Lang.GetString(cultureTagName, ResourceKeys.avwd());
                    message.AppendLine(resourceValue);
                    return false;
                case LicenseVerifyResult.HasExpired:
                    resourceValue = Lang.GetString(cultureTagName, ResourceKeys.avwe());
                    message.AppendLine(resourceValue);
                    return false;
                case LicenseVerifyResult.OnlineUsersFull:
                    resourceValue = Lang.GetString(cultureTagName, ResourceKeys.avwf());
                    message.AppendLine(resourceValue);
                    return false;
            }
            // Set once an error mail has been attempted, so later logging failures in the same
            // call send no second mail.
            bool emergency = false;
            //尝试验证用户身份
            if (!BasicInstance<UserService>.Instance.FetchByName(cultureTagName, usr, out var user, ref message))
            {
                string uMessage = ResourceKeys.avwg() + text;
                try
                {
                    Logger.Instance.Enqueue(uMessage, LogType.UserSecurity, remoteIp, LogEventCode.EventCodeInternal11, usr.UserID, string.Empty, projectId, true);
                }
                catch (Exception ex)
                {
                    Advanced.OnErrorSendMail(ResourceKeys.avwh() + AppDomain.CurrentDomain.BaseDirectory + ResourceKeys.avwi(), uMessage + ResourceKeys.aizp() + ex.ToString());
                    emergency = true;
                }
                string resourceValue = Lang.GetString(cultureTagName, ResourceKeys.avvx());
                message.Append(resourceValue);
                return false;
            }
            //处理并更新用户的多语言设置
            if (string.IsNullOrEmpty(cultureTagName))
            {
                cultureTagName = Lang.ServerCultureTag;
            }
            // The stored culture is updated and persisted by SerialNo only when it is already
            // non-empty and differs; for example, a stored value "A" with a request for "B"
            // becomes "B", while an empty stored value stays empty.
            if (!string.IsNullOrEmpty(user.LoginName) && cultureTagName != user.LoginName)
            {
                user.LoginName = cultureTagName;
                BasicInstance<UserService>.Instance.AddRecord(user.SerialNo, cultureTagName, ref message);
            }
            //根据IP地址解析地区信息
            string empty = string.Empty;
            if (!string.IsNullOrEmpty(remoteIp))
            {
                IpDatabase ipDatabase = new IpDatabase(out var isReady);
                if (isReady && ipDatabase.TryLookupAndClose(remoteIp, out var ipRecord))
                {
                    empty = ipRecord.Country;
                    if (!string.IsNullOrEmpty(ipRecord.Area))
                    {
                        // Area is appended after a separator only when it is present, so a record
                        // with just a country yields the country alone.
                        empty += ResourceKeys.aixa() + ipRecord.Area;
                    }
                }
            }
            //获取服务器端支持的文化资源
            CultureInfo resource = Lang.GetResource(cultureTagName);
            // An unsupported culture is logged as a system error and fails without appending
            // anything to message.
            if (resource == null)
            {
                string uMessage = ResourceKeys.avwj() + cultureTagName + ResourceKeys.avwk();
                try
                {
                    Logger.Instance.Enqueue(uMessage, LogType.SystemError, remoteIp, LogEventCode.EventCodeInternal13, user.UserID, user.SerialNo, projectId, true);
                }
                catch (Exception ex)
                {
                    if (!emergency)
                    {
                        Advanced.OnErrorSendMail(ResourceKeys.avwh() + AppDomain.CurrentDomain.BaseDirectory + ResourceKeys.avwi(), uMessage + ResourceKeys.aizp() + ex.ToString());
                    }
                    emergency = true;
                }
                return false;
            }
            else
            {
                // The session is keyed by the same id that TryGetUserSession later resolves, and
                // the login time uses local server time.
                UserSession session = new UserSession
                {
                    SessionID = GetSessionId(context),
                    CurrentUser = user,
                    UserLoginTime = DateTime.Now,
                    RemoteIP = remoteIp
                };
                session.SetClientAgent(empty);
                session.IsMobile = isMobile;
                session.SetCultureId(resource.Code);
                session.ProjectId = projectId;
                session.SetCulture(resource);
                UserSession value = session;
                userSession = value;
                // The session is registered before logging, so a logging exception does not undo
                // the login and the method still returns true.
                OnlineUserList.Instance.Add(context, userSession);
                string uMessage = ResourceKeys.avwl() + text;
                try
                {
                    Logger.Instance.Enqueue(uMessage, LogType.UserSecurity, remoteIp, LogEventCode.EventCodeInternal13, userSession.CurrentUser.UserID, userSession.CurrentUser.SerialNo, projectId, true);
                }
                catch (Exception ex)
                {
                    if (!emergency)
                    {
                        Advanced.OnErrorSendMail(ResourceKeys.avwh() + AppDomain.CurrentDomain.BaseDirectory + ResourceKeys.avwi(), uMessage + ResourceKeys.aizp() + ex.ToString());
                    }
                    emergency = true;
                }
                return true;
            }
        }

        /// <summary>
        /// 退出用户
        /// </summary>
        internal static void Logout(ZmActiveContext context, int projectId)
        {
            LogoutCore(context, projectId);
        }

        /// <summary>
        /// 退出用户2.0
        /// </summary>
        private static void LogoutCore(ZmActiveContext context, int projectId)
        {
            // A null context does nothing; without a registered session, the context session is
            // still cleared and a redirect with no culture is written.
            if (context != null)
            {
                string resourceValue = string.Empty;
                UserSession userSession = OnlineUserList.Instance.Get(context, GetSessionId(context));
                if (userSession != null)
                {
                    string uMessage = ResourceKeys.avwm();
                    try
                    {
                        Logger.Instance.Enqueue(uMessage, LogType.UserSecurity, userSession.RemoteIP, LogEventCode.EventCodeInternal14, userSession.CurrentUser.UserID, userSession.CurrentUser.SerialNo, projectId, true);
                    }
                    catch (Exception ex)
                    {
                        Advanced.OnErrorSendMail(ResourceKeys.avwh() + AppDomain.CurrentDomain.BaseDirectory + ResourceKeys.avwn(), uMessage + ResourceKeys.aizp() + ex.ToString());
                    }
                    // Removal happens before CheckOnlineUser, so the recheck runs on a list that
                    // no longer holds this user.
                    OnlineUserList.Instance.Remove(context, userSession);
                    OnlineUserList.Instance.CheckOnlineUser(context, projectId);
                    // The culture id is taken from the session before clearing, so the redirect
                    // keeps the user's language.
                    resourceValue = userSession.GetCultureId();
                }
                context.Session.Clear();
                RedirectToPage(context, resourceValue);
            }
        }

        internal static void RedirectToPage(ZmActiveContext context, string cultureId)
        {
            RedirectToPageCore(context, cultureId);
        }

        private static void RedirectToPageCore(ZmActiveContext context, string cultureId)
        {
            if (context != null)
            {
                // The URL is joined from ResourceKeys parts; the culture segment is added only
                // when cultureId is non-empty (otherwise ResourceKeys.ahpr() is used), and the
                // current tick count is appended, so the URL changes with each call.
                string url = ResourceKeys.ajsh() + ResourceKeys.avwo() + (string.IsNullOrEmpty(cultureId) ? ResourceKeys.ahpr() : ResourceKeys.avwp() + cultureId + ResourceKeys.aklh()) + ResourceKeys.avwq() + DateTime.Now.Ticks;
                context.Request.AddHeader(ResourceKeys.avwr(), ResourceKeys.avws());
                context.Request.AddHeader(ResourceKeys.avwt(), ResourceKeys.ahpr());
                // Two headers are set first, then the URL is wrapped between two ResourceKeys
                // strings and written together with the value from ResourceKeys.ajkg().
                context.Request.ResponseWriteContent(ResourceKeys.avwu() + url + ResourceKeys.avwv(), ResourceKeys.ajkg());
            }
        }
    }
}
