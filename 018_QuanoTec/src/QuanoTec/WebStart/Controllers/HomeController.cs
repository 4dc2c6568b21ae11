/*
 * Serves the portal's entry pages: simple views, an automatic login from an encrypted token, the
 * login form, privacy, logout, language and color pages, formula page rendering and a start page.
 * AutoLogin and Login both check for a pending project upgrade and then a system upgrade, and
 * redirect before doing anything else. RunFormula passes formula page text through GetReformStr,
 * which swaps placeholders and then hands the result to GetRegexReplace to rewrite matched links.
 * Views receive their data through ViewData keys taken from ResourceKeys, except Login, which
 * passes a LoginModel.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using com.jalvanix.ixritec.appcom.common.util;
using Core;
using Storage;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.WebStart.Models;

namespace QuanoTec.WebStart.Controllers
{
    using Core2;
    using QuanoTec.WebApp.PortalBase;

    [DesignRoute("[action].aspx")]
    public class HomeController : TopPage
    {
        public IDesignActionResult Index()
        {
            return View();
        }

        public IDesignActionResult Project()
        {
            return View();
        }

        public IDesignActionResult NeedUpgrade()
        {
            return View();
        }

        public IDesignActionResult NeedProjectUpgrade()
        {
            return View();
        }

        /// <summary>
        /// Decodes the token, tries a card-type login for the current project and reports the
        /// outcome to the view. The view gets the result flag and the page to go to, not a
        /// redirect.
        /// </summary>
        public IDesignActionResult AutoLogin(string info)
        {
            var reqcode = ResourceKeys.DefaultValue();
            // The project upgrade check comes first, so when both checks fire the user lands on
            // the project upgrade page.
            if (AppEnvironment.CheckProjectIsNeedUpgrade(ref reqcode))
            {
                return Redirect(ResourceKeys.NeedProjectUpgradeUrl());
            }

            if (AppEnvironment.CheckIsNeedUpgrade())
            {
                return Redirect(ResourceKeys.NeedUpgradeUrl());
            }

            // The token is converted back from its URL-safe form before it is DES-decrypted with
            // the auto-login key, because decryption works on the restored text.
            string unSafeInfo = CryptUtil.Base64UrlUnSafe(info);
            string key = ResourceKeys.AutoLoginKey();
            string deInfo = CryptUtil.DesDecrypt(unSafeInfo, key);
            StringBuilder stb = new StringBuilder();
            UserSession US = null;
            bool isLogin = false;
            string redUrl = ResourceKeys.DefaultValue();
            string userid = ResourceKeys.LoginErrorSessionValue();
            // The login-error marker is stored in the session before any attempt. A token without
            // a separator, or a failed login, still leaves it set.
            HttpContext.Session.SetStringValue(ResourceKeys.LoginErrorSessionKey(), userid);
            // Only decrypted text that contains '|' is used. Part 1 becomes the user ID, part 2
            // becomes the phone, and part 0 is not read. Otherwise isLogin stays false and redUrl
            // keeps its default value.
            if (deInfo.Contains('|'))
            {
                string[] deInfoData = deInfo.Split('|');
                SysUser user = new SysUser();
                user.UserID = deInfoData[1];
                user.Phone = deInfoData[2];

                // Only the returned flag is used here. US and stb, which TryLogin fills, are not
                // read afterwards.
                isLogin = AuthenticationHelper.TryLogin(HttpContext, AppEnvironment.CultureTag, user, ResourceKeys.LoginTypeCard(), false, out US, AppEnvironment.CurProjectId, ref stb);
                if (isLogin)
                {
                    redUrl = ResourceKeys.AutoLoginSuccess();
                }
                else
                {
                    redUrl = ResourceKeys.AutoLoginFailed();
                }
            }

            ViewData[ResourceKeys.AutoLoginResultKey()] = isLogin;
            ViewData[ResourceKeys.GotoPageKey()] = redUrl;
            return View();
        }

        public IDesignActionResult Login()
        {
            var reqcode = ResourceKeys.DefaultValue();
            if (AppEnvironment.CheckProjectIsNeedUpgrade(ref reqcode))
            {
                return Redirect(ResourceKeys.NeedProjectUpgradeUrl());
            }

            if (AppEnvironment.CheckIsNeedUpgrade())
            {
                return Redirect(ResourceKeys.NeedUpgradeUrl());
            }

            LoginModel Model = new LoginModel();
            Model.page = this;
            Model.ICPCode = ResourceKeys.IcpCode();

            string slLang = ResolveCultureTag();
            // When the online user list marks this session as kicked out, the localized kick-out
            // message is wrapped in the script markers and rendered on the login page.
            if (OnlineUserList.Instance.GetKickOut(HttpContext, AuthenticationHelper.GetSessionId(HttpContext)))
            {
                var jspop = Lang.GetString(slLang, ResourceKeys.KickoutMessage());
                Model.litJavaScript = ResourceKeys.ScriptStart() + TextHelper.ReplaceMarkerTwo(jspop) + ResourceKeys.ScriptEnd();
            }

            Model.slLang = slLang;
            SysSetting st = null;
            // When a setting is cached for the language, both the counter plugin code and the ICP
            // code are reset to the default value. When none is cached, they stay as the model
            // left them.
            if (SysSettingService.Instance.GetCachedSetting(slLang, out st))
            {
                Model.litCountPluginCode = ResourceKeys.DefaultValue();
                Model.litICPCode = ResourceKeys.DefaultValue();
            }

            // For the SaaSMES soft type, the login fields are prefilled from the default template
            // name and folder. Every other type gets the default value for both.
            if (AppEnvironment.CurSoftType == SoftType.SaaSMES)
            {
                Model.LoginUserId = AppEnvironment.DefaultTemplateName();
                Model.LoginPassword = AppEnvironment.DefaultTemplateFolder();
            }
            else
            {
                Model.LoginUserId = ResourceKeys.DefaultValue();
                Model.LoginPassword = ResourceKeys.DefaultValue();
            }

            return View(Model);
        }

        public IDesignActionResult Privacy()
        {
            ViewData[ResourceKeys.PrivacyPathKey()] = Request.getRequestPathAndQuery();
            return View();
        }

        public IDesignActionResult Logout()
        {
            AuthenticationHelper.Logout(HttpContext, AppEnvironment.CurProjectId);
            return new EmptyDesignResult();
        }

        /// <summary>
        /// Copies the values of the language resource dictionary into a list in enumeration order
        /// and drops the keys.
        /// </summary>
        void LangToViewData()
        {
            Dictionary<string, QuanoTec.Sys.Resources.CultureInfo> ds = Lang.GetResources();

            Dictionary<string, QuanoTec.Sys.Resources.CultureInfo>.Enumerator enumerator = ds.GetEnumerator();
            List<QuanoTec.Sys.Resources.CultureInfo> li = new();
            while (enumerator.MoveNext())
            {
                KeyValuePair<string, QuanoTec.Sys.Resources.CultureInfo> cur = enumerator.Current;
                li.Add(cur.Value);
            }
            ViewData[ResourceKeys.ListDataKey()] = li;
        }

        public IDesignActionResult Language()
        {
            LangToViewData();
            return View();
        }

        public IDesignActionResult SelectColor()
        {
            return View();
        }

        public IDesignActionResult RunFormula(string sys_reserve_page_id)
        {
            var reserve_page_id = sys_reserve_page_id;
            var reqcode = ResourceKeys.FormulaRequestCode();
            StringBuilder stb = new StringBuilder();
            string op_desc = ResourceKeys.DefaultValue();
            string pagedata = ResourceKeys.DefaultValue();
            bool exists = false;
            // On success the op_desc text is rewritten for the page. On failure the text collected
            // in stb becomes the page data, so the view shows either content or messages under the
            // same key.
            if (FormularForm.ProcessContextPage(reqcode, HttpContext, reserve_page_id, ref exists, ref op_desc, ref stb))
            {
                pagedata = GetReformStr(op_desc);
            }
            else
            {
                pagedata = stb.ToString();
            }

            ViewData[ResourceKeys.FormIdKey()] = reserve_page_id;
            ViewData[ResourceKeys.HtmlPageDataKey()] = pagedata;
            return View();
        }

        /// <summary>
        /// Replaces each match of the link pattern with the theme CSS prefix plus the captured
        /// path. The row-end suffix is added only when the row-end group equals the expected value.
        /// Text outside the matches is left as is.
        /// </summary>
        string GetRegexReplace(string sItem)
        {
            string str = ResourceKeys.LinkPattern();
            string sRet = Regex.Replace(sItem, str, delegate (Match match)
            {
                string cStr1 = ResourceKeys.ThemeCssPrefix() + match.Groups[ResourceKeys.LinkPathGroup()].Value;
                if (match.Groups[ResourceKeys.RowEndGroup()].Value == ResourceKeys.RowEndValue())
                    cStr1 = cStr1 + ResourceKeys.RowEndSuffix();
                return cStr1;
            });

            return sRet;
        }

        string GetReformStr(string sData)
        {
            if (string.IsNullOrEmpty(sData))
            {
                return string.Empty;
            }

            // Each replacement runs on the previous one's output, so text inserted by one step can
            // be matched by a later placeholder. The regex pass runs last, so it also sees the
            // substituted values.
            sData = sData.Replace(ResourceKeys.RootPathHolder(), ResourceKeys.RootPathValue());
            sData = sData.Replace(ResourceKeys.KeyPathHolder(), ResourceKeys.KeyPathValue());
            sData = sData.Replace(ResourceKeys.RootHolder(), ResourceKeys.RootValue());
            sData = sData.Replace(ResourceKeys.PagePathHolder(), ResourceKeys.PagePathValue());
            sData = sData.Replace(ResourceKeys.ScriptHolder(), ResourceKeys.ScriptValue());
            sData = GetRegexReplace(sData);
            return sData;
        }

        public string AppThemeCssPath(string csskey)
        {
            return ResourceKeys.ThemeCssPrefix() + csskey;
        }

        public IDesignActionResult start()
        {
            ViewData[ResourceKeys.StartPageKey()] = ResourceKeys.StartPageValue();
            ViewData[ResourceKeys.StartProjectKey()] = ResourceKeys.StartProjectValue();
            ViewData[ResourceKeys.FinalPageKey()] = ResourceKeys.FinalPageValue();
            ViewData[ResourceKeys.ClientScriptKey()] = ResourceKeys.ClientScriptValue();
            ViewData[ResourceKeys.PrivacyPageKey()] = ResourceKeys.PrivacyPageValue();
            ViewData[ResourceKeys.AppNameKey()] = ResourceKeys.AppNameValue();
            ViewData[ResourceKeys.CssKey()] = AppThemeCssPath(ResourceKeys.DefaultValue());
            ViewData[ResourceKeys.StaticSrcKey()] = ResourceKeys.StaticSrcValue();
            return View();
        }
    }
}
