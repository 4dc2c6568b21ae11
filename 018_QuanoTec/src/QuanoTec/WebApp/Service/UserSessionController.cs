/*
 * Serves session and login actions. NeedLoadSeesion returns false, so the base pre-init never
 * loads a session and CurrentSession stays null until an action fills it. userLogin fills it
 * through TryLogin's out parameter, and updateContact calls LoadSession itself.
 * getVerificationCode stores a lowercased code in the HTTP session. When Config.checkCfgVersion is
 * on, userLogin compares that code case-insensitively and clears it after a match. Other members,
 * including GET, changeCulture and UserAlive, read CurrentSession directly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using App.Localization;
using Core;
using Core2;
using Services;
using Storage;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using QuanoTec.WebApp.PortalBase;
using QuanoTec.WebStart.Controllers;
using SysConfig = QuanoTec.Sys.Global;


namespace QuanoTec.WebApp.Service
{
    using Framework = com.jalvanix.ixritec.appcom.common.framework;
    [DesignRoute("UserSession/[action].aspx")]
    public class UserSessionController : WebAppServiceBase
    {
        /// <summary>
        /// Returning false makes OnPagePreInit skip LoadSession, so an action here can run before
        /// any user session exists, which userLogin and getVerificationCode need.
        /// </summary>
        public override bool NeedLoadSeesion {
            get { 
                return false;
            }
        }
        private void GET()
        {

            StringBuilder sbrMsg = new StringBuilder();
            // GetJSONFromSession dereferences the session and its CurrentUser without a null
            // check.
            var jsonData = GetJSONFromSession(CurrentSession);
            Util.Com.JSON.WriteResponseWithData(Context, true, jsonData);
            return;

        }

        /// <summary>
        /// 动态密码验证
        /// </summary>
        public void dynamicVerify()
        {
            StringBuilder sbrMsg = new StringBuilder();
        }

        private Util.Com.JSON GetJSONFromSession(Sys.Model.UserSession userSession)
        {
            StringBuilder sbrMsg = new StringBuilder();
            var sysUser = userSession.CurrentUser;
            // imgsrc is never assigned, so the CurrentRoleNo key always carries an empty string.
            string imgsrc = string.Empty;
            var jsonUser = new Util.Com.JSON()
                .AddString(ResourceKeys.Sno(), sysUser.SerialNo)
                .AddString(ResourceKeys.Name(), sysUser.Name)
                .AddString(ResourceKeys.UserId(), sysUser.UserID)
                ;
            
            // The response holds the account, the empty role number, the login time in DateTime's
            // default ToString format, and the user under DataOwner as a nested object.
            var jsonResult = new JSON().AddString(ResourceKeys.Account(), userSession.GetAccount())
                .AddString(ResourceKeys.CurrentRoleNo(), imgsrc)
                .AddString(ResourceKeys.UserLoginTime(), userSession.UserLoginTime.ToString())
                .AddObject(ResourceKeys.DataOwner(), jsonUser);

            // The culture id and culture name are added only when the session has a culture
            // object, so the client must handle responses without them.
            if (userSession.GetCulture() != null)
            {
                jsonResult.AddString(ResourceKeys.CultureId(), userSession.GetCultureId())
                .AddString(ResourceKeys.CultureName(), userSession.GetCulture().Name);
                
            }

            return jsonResult;
        }

        public void getVerificationCode()
        {
            var code = new VerificationCodeHandler();
            var number = code.BuildRandomCode(4);
            // The code is stored lowercased and userLogin compares it case-insensitively, so the
            // case shown to the user does not matter.
            SessionHelper.SetSessionValue(Context.Session, ResourceKeys.VerificationCode(), number.ToLower());
            SessionHelper.GetSessionValue(Context.Session, ResourceKeys.VerificationCode());
            code.WriteCodeResponse(number, Context);
        }

        private void changeCulture()
        {
            StringBuilder sbrMsg = new StringBuilder();
            var cultureId = Context.Request.QueryString(ResourceKeys.CultureId());
            // RequireValue fails on a missing cultureId and adds its message in the session's
            // current culture.
            if (!InputValidator.RequireValue(CurrentSession.GetCultureId(), cultureId, ResourceKeys.CultureId(), ref sbrMsg))
            {
                Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
                return;
            }
            Sys.Resources.CultureInfo cultureInfo = null;
            Dictionary<string, Sys.Resources.CultureInfo> resources = Sys.Resources.Lang.GetResources();
            // An id not among the loaded resources fails with the CultureNotFound text, written in
            // the session's current culture.
            if (!resources.ContainsKey(cultureId))
            {
                sbrMsg.Append(Sys.Resources.Lang.GetString(CurrentSession.GetCultureId(), ResourceKeys.CultureNotFound()));
                Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
                return;
            }
            cultureInfo = resources[cultureId];
            // A key that is present but maps to null fails with an empty message.
            if (cultureInfo == null)
            {
                Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
                return;
            }
            // The session's culture is switched before persistence is attempted, so the response
            // is success even if the AddRecord call below fails.
            CurrentSession.SetCulture(cultureInfo);
            CurrentSession.SetCultureId(cultureInfo.Code);
            if (BasicInstance<UserService>.Instance.AddRecord(CurrentSession.CurrentUser.SerialNo, CurrentSession.GetCultureId(), ref sbrMsg))
            {
                // LoginName is set to the culture id only when the AddRecord call succeeds.
                CurrentSession.CurrentUser.LoginName = CurrentSession.GetCultureId();
            }
            Util.Com.JSON.WriteResponse(Context, true);
        }

        public void updateContact()
        {
            StringBuilder sbrMsg = new StringBuilder();

            // Pre-init does not load the session in this controller, so this action loads it here
            // and fails with an empty message when there is none.
            if (!LoadSession())
            {
                Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
                return;
            }

            Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
        }

        public void updatePassword()
        {

            StringBuilder sbrMsg = new StringBuilder();
            var receiveModel = new UserPassword();
            if (this.ModelFromPostData(receiveModel, ref sbrMsg))
            {
                // The whole password change is handed to AuthenticationHelper with the HTTP
                // context; this action does not load CurrentSession first.
                var result = AuthenticationHelper.TryChangePassword(Context, receiveModel, ref sbrMsg);
                if (result)
                {
                    Util.Com.JSON.WriteResponse(Context, true);
                    return;
                }
            }
            Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
        }

        private void UserAlive()
        {
            StringBuilder sbrMsg = new StringBuilder();
            // The keep-alive time is recorded first. The online list is then checked for the
            // current project, and the result reports whether this session id is still listed.
            CurrentSession.UserKeepAliveTime = DateTime.Now;
            Sys.Core.OnlineUserList.Instance.CheckOnlineUser(Context, AppEnvironment.CurProjectId);
            if (Sys.Core.OnlineUserList.Instance.Exist(Context, CurrentSession.SessionID))
            {
                Util.Com.JSON.WriteResponse(Context, true);
                return;
            }
            Util.Com.JSON.WriteResponse(Context, false);
        }

        public void testMsg()
        {
            var json = new Util.Com.JSON().AddString(ResourceKeys.SessionGuid(), ResourceKeys.TestMessage());
            Util.Com.JSON.WriteResponseWithData(Context, true, json);
        }

        /// <summary>
        /// This code is sent with the responses for a missing model, an expired verification code,
        /// and a failed login when checkCfgVersion is on. Empty-code and mismatch failures are
        /// written without it.
        /// </summary>
        string verifyCodeErrMsg = ResourceKeys.VerifyCodeError();
        public void userLogin()
        {
            StringBuilder sbrMsg = new StringBuilder();
            var receiveModel = new Sys.Model.SysUser();
            // No session exists yet, so every message in this action uses the culture tag taken
            // from the Language query value.
            var cultureTag = Sys.Resources.Lang.GetDefaultCultureTag(Context.Request.QueryString(ResourceKeys.Language()));
            Sys.Core.OnlineUserList.Instance.CheckOnlineUser(Context, AppEnvironment.CurProjectId);
            if (!this.ModelFromPostData(receiveModel, ref sbrMsg))
            {
                sbrMsg.Append(Sys.Resources.Lang.GetString(cultureTag, ResourceKeys.AccountPasswordRequired()));
                Util.Com.JSON.WriteResponseWithMessageAndCode(Context, false, sbrMsg.ToString(), verifyCodeErrMsg);
                return;
            }
            // The verification-code gate runs only when checkCfgVersion is true; otherwise the
            // action goes straight to TryLogin.
            if (SysConfig.Config.checkCfgVersion)
            {
                // The typed verification code arrives in the model's Remark7 field.
                if (!InputValidator.RequireValue(cultureTag, receiveModel.Remark7, Sys.Resources.Lang.GetString(cultureTag, ResourceKeys.VerificationCodeLabel()), ref sbrMsg))
                {
                    Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
                    return;
                }
                var verification_code = SessionHelper.GetSessionValue(Context.Session, ResourceKeys.VerificationCode());
                // An empty stored value means no code was issued in this HTTP session, or the code
                // was already used and cleared below.
                if (string.IsNullOrEmpty(verification_code))
                {
                    sbrMsg.Append(Sys.Resources.Lang.GetString(cultureTag, ResourceKeys.VerificationCodeExpired()));
                    Util.Com.JSON.WriteResponseWithMessageAndCode(Context, false, sbrMsg.ToString(), verifyCodeErrMsg);
                    return;
                }
                // The comparison ignores case: a typed "AB3x" matches a stored "ab3x" because
                // Compare returns 0.
                if (string.Compare(receiveModel.Remark7, verification_code, true) != 0)
                {
                    sbrMsg.Append(Sys.Resources.Lang.GetString(cultureTag, ResourceKeys.VerificationCodeMismatch()));
                    Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
                    return;
                }
                // Clearing the stored code after a match makes it single-use, so a further login
                // attempt needs a newly fetched code.
                SessionHelper.SetSessionValue(Context.Session, ResourceKeys.VerificationCode(), string.Empty);
            }

            var remote_ip = Request.GetCurrentUserIp();
            
            // TryLogin assigns CurrentSession through its out parameter, the only place this
            // controller sets it. The client IP and IsMobileClient are passed along with the
            // model.
            if (!AuthenticationHelper.TryLogin(Context, cultureTag, receiveModel, remote_ip, IsMobileClient, out CurrentSession, AppEnvironment.CurProjectId, ref sbrMsg))
            {
                if (SysConfig.Config.checkCfgVersion)
                {
                    Util.Com.JSON.WriteResponseWithMessageAndCode(Context, false, sbrMsg.ToString(), verifyCodeErrMsg);
                    return;
                }
                Util.Com.JSON.WriteResponseWithMessage(Context, false, sbrMsg.ToString());
                return;
            }

            // The returned session guid comes from ResourceKeys.SessionGuidValue, not from the
            // session that TryLogin created.
            var sessionGuid = ResourceKeys.SessionGuidValue();
            var json = new Util.Com.JSON().AddString(ResourceKeys.SessionGuid(), sessionGuid);
            Util.Com.JSON.WriteResponseWithData(Context, true, json);
        }

    }
}
