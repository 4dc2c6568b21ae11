/*
 * Controller base with page helpers that work without a session. It resolves the locale from the
 * query, then a cookie, then the server default, and caches it per instance. It builds license
 * display strings with fixed fallbacks when no license or field is present. It copies global and
 * AI settings into ViewData. Its operation-log helpers serialize models to JSON and pass messages
 * to the virtual WriteLog, which is empty in this class.
 */
using System;


using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using QuanoTec.Util.Com;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Global;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
using Storage;

namespace QuanoTec.WebApp.PortalBase
{
    public partial class TopPage : DesignControllerBase
    {

        #region 属性
        /// <summary>
        /// When true, SystemPage skips its access check and ViewData setup.
        /// </summary>
        public virtual bool RedirctNoSession
        {
            get;
            set;
        }

        /// <summary>
        /// A cached license state, when it has a value, decides the result. Otherwise the request
        /// headers are matched.
        /// </summary>
        private bool MobileClient()
        {
            if (Config.cachedLicenseState.HasValue)
            {
                return Config.cachedLicenseState.Value;
            }
            return ClientFilter.MatchesHeader(HttpContext);
        }

        protected bool IsMobileClient
        {
            get
            {
                return MobileClient();
            }
        }

        /// <summary>
        /// Stays empty until GetCurrentLocale fills it. GetCultureTag returns it as-is, so it reads
        /// empty before the first ResolveCultureTag.
        /// </summary>
        private string _localeTag = string.Empty;

        internal string GetCultureTag()
        {
            return _localeTag;
        }

        internal bool HasCultureOverride()
        {
            return false;
        }

        internal string ResolveCultureTag()
        {
            return GetCurrentLocale();
        }
        /// <summary>
        /// Resolves once per instance in this order: query "locale", then cookie "locale", then the
        /// server culture. A value taken from the request is passed through GetDefaultCultureTag,
        /// while the server culture is used unchanged.
        /// </summary>
        private string GetCurrentLocale()
        {
            if (string.IsNullOrEmpty(_localeTag))
            {
                _localeTag = Request.QueryString("locale");
                if (string.IsNullOrEmpty(_localeTag))
                {
                    string lpCookieName = Request.GetCookie("locale");
                    if (lpCookieName != null)
                    {
                        _localeTag = lpCookieName;
                    }
                }

                if (string.IsNullOrEmpty(_localeTag))
                {
                    _localeTag = Lang.ServerCultureTag;
                }
                else
                {
                    _localeTag = Lang.GetDefaultCultureTag(_localeTag);
                }
            }

            return _localeTag;
        }
        #endregion


        #region 授权使用者信息栏

        static readonly string _CopyRightCN = "闻达企业信息管理系统 *** 中文版"; 
        static readonly string _CopyRightEN = "QuanoTec 2025 *** English";

        protected string GetLicenseCopyRightCN()
        {
            return LicenseCopyRightCN();
        }
        private string LicenseCopyRightCN()
        {
            if (AppEnvironment.CurLicense() == null || string.IsNullOrEmpty(AppEnvironment.CurLicense().CopyRightCN))
            {
                return _CopyRightCN;
            }

            // Each "AAA" marker becomes a separator, so "XAAAY" is shown as "X | Y".
            return AppEnvironment.CurLicense().CopyRightCN.Replace("AAA", " | ");
        }

        internal string GetCopyRightEN()
        {
            return LicenseCopyRightEN();
        }
        private string LicenseCopyRightEN()
        {
            if (AppEnvironment.CurLicense() == null || string.IsNullOrEmpty(AppEnvironment.CurLicense().CopyRightEN))
            {
                return _CopyRightEN;
            }
            return AppEnvironment.CurLicense().CopyRightEN.Replace("AAA", " | ");
        }

        protected string GetLicensedExpirationDate()
        {
            return LicensedExpirationDate();
        }
        /// <summary>
        /// Returns empty with no license, "-/-" when there is no expiration date, and otherwise the
        /// date in short format for the current culture.
        /// </summary>
        private string LicensedExpirationDate()
        {
            if (AppEnvironment.CurLicense() == null)
            {
                return string.Empty;
            }
            if (AppEnvironment.CurLicense().ExpirationDate == null)
            {
                return "-/-";
            }
            else
            {
                return AppEnvironment.CurLicense().ExpirationDate.Value.ToShortDateString();
            }
        }
        protected string GetLicensedStartDate()
        {
            return LicensedStartDate();
        }
        private string LicensedStartDate()
        {
            if (AppEnvironment.CurLicense() == null || AppEnvironment.CurLicense().StartDate == null)
            {
                return string.Empty;
            }
            else
            {
                return AppEnvironment.CurLicense().StartDate.Value.ToShortDateString();
            }
        }

        protected string GetLicensedTo()
        {
            return GetLicensedTo_P();
        }
        protected  string GetLicensedTo_P()
        {
            return AppEnvironment.CurLicenseToName;
        }

        protected int GetCurLicenseLevel()
        {
            return AppEnvironment.CurLicenseLevel;
        }

        protected string GetCurLicenseLevelText()
        {
            // Converts the numeric license level to its display text from the LevelVersion pick
            // list.
            return QuanoTec.Util.PickListUtil.GetPickText(QuanoTec.Util.PickListUtil.LevelVersion, GetCurLicenseLevel().ToString());
        }


        protected string GetLicensedUsers()
        {
            return LicensedUsers();
        }
        /// <summary>
        /// Returns empty with no license. When no user limit is set, it shows the infinity sign.
        /// </summary>
        private string LicensedUsers()
        {
            if (AppEnvironment.CurLicense() == null)
            {
                return string.Empty;
            }
            if (AppEnvironment.CurLicense().OnlineUsersNum == null)
            {
                return "∞";
            }
            else
            {
                return AppEnvironment.CurLicense().OnlineUsersNum.Value.ToString();
            }
        }

        protected string GetLicenseID()
        {
            return LicenseID();
        }
        private string LicenseID()
        {

            if (AppEnvironment.CurLicense() == null || string.IsNullOrEmpty(AppEnvironment.CurLicense().LicenseMD5))
            {
                return string.Empty;
            }
            else
            {
                return AppEnvironment.CurLicense().LicenseMD5;
            }
        }

        protected string GetLicenseIsTrial()
        {
            return LicenseIsTrial();
        }
        private string LicenseIsTrial()
        {

            // Returns "Y" only when a license exists and its trial flag is not false.
            if (AppEnvironment.CurLicense() == null || AppEnvironment.CurLicense().IsTrial == false)
            {
                return "N";
            }
            else
            {
                return "Y";
            }
        }
        internal string GetSettingWarning(bool useHtmlCode)
        {
            return AuthorizationWarning(useHtmlCode);
        }

        /// <summary>
        /// Returns empty when a cached setting for the server culture is found. Otherwise it
        /// returns a fixed notice, with the contact as an HTML link when useHtmlCode is true and as
        /// plain text otherwise.
        /// </summary>
        private string AuthorizationWarning(bool useHtmlCode)
        {
            SysSetting sst;
            if (BasicInstance<SysSettingService>.Instance.GetCachedSetting(Lang.ServerCultureTag, out sst))
            {
                return string.Empty;
            }

            ResolveCultureTag();
            return (useHtmlCode ? "您当前操作不符合授权版本的性能水平。" : "您当然操作不符合授权版本的性能水平。") +
                "请联系" +
                (useHtmlCode ? "<a style=\"color:#FFFFFF;\" href=\"https://www.vendor.example/\">" : string.Empty) +
                "www.vendor.example" +
                (useHtmlCode ? "</a>。" : "。");
        }

        protected string GetRegister()
        {
            return GetRegister_P();
        }
        /// <summary>
        /// Returns "#" when there is no license or no licensee name, and otherwise an empty string.
        /// </summary>
        private string GetRegister_P()
        {

            if (AppEnvironment.CurLicense() == null || string.IsNullOrEmpty(AppEnvironment.CurLicense().LicenseTo))
            {
                return "#";
            }
            else
            {
                return string.Empty;
            }

        }
        #endregion


        #region 其它
        /// <summary>
        /// 页面加载前 将全局设置赋值到ViewData上传到页面
        /// </summary>
        protected virtual void AddGlobalViewData()
        {
            // Puts the global object and its JSON form into ViewData, then calls AddGlobalViewInfo
            // so subclasses can add more.
            SysGlobal sg = AppEnvironment.CurGlobal;

            ViewData["curGlobal"] = sg;
            ViewData["curGlobalJson"] = AppEnvironment.GetCurGlobalJson();

            AddGlobalViewInfo(sg);
        }

        /// <summary>
        /// 页面加载前 将全局设置赋值到ViewData上传到页面
        /// </summary>
        /// <param name="curGlobal"></param>
        protected virtual void AddGlobalViewInfo(SysGlobal curGlobal)
        {
        }

        public virtual void OnPreInit(object context)
        {
        }
        #endregion


        /// <summary>
        /// 写日志: pages with a session (BasePage, WebAppServiceBase) write to the log queue; here nothing is written.
        /// </summary>
        public virtual void WriteLog(LogType logType, string msg, int projectId)
        {
        }

        public virtual void WriteOperatorLog(string msg)
        {
            // Every operator entry is logged as UserOperation under the current project id.
            WriteLog(LogType.UserOperation, msg, AppEnvironment.CurProjectId);
        }

        public virtual void WriteModelAddLog(BasicModelBase form, string businessTitle)
        {
            string modelJson = ModelToJson(form);

            // The add, update and delete messages share one format and differ only in the leading
            // verb.
            WriteOperatorLog("添加 业务名称为【" + businessTitle + "】，应用类型的账户，已提交的数据为：" + modelJson);
        }
        public string ModelToJson(BasicModelBase form)
        {
            // The model writes its fields into the hash, which is then converted to a JSON string.
            ZmHash hash = new ZmHash();
            form.WriteData(hash);
            return JsonHelper.HashToJson(hash);
        }

        public virtual void WriteModelUpdateLog(BasicModelBase form, string businessTitle)
        {
            string modelJson = ModelToJson(form);

            WriteOperatorLog("修改 业务名称为【" + businessTitle + "】，应用类型的账户，已提交的数据为：" + modelJson);
        }

        public virtual void WriteModelDeleteLog(BasicModelBase form, string businessTitle)
        {
            string modelJson = ModelToJson(form);

            WriteOperatorLog("删除 业务名称为【" + businessTitle + "】，应用类型的账户，已提交的数据为：" + modelJson);
        }
        public virtual void WriteModelDeleteLog(string id, string businessTitle)
        {
            WriteOperatorLog("删除 业务名称为【" + businessTitle + "】，应用类型的账户，删除的ID为：" + id);
        }

        public virtual void AiInfoViewData()
        {
            // Bundles four AppEnvironment values into one JSON string for the view under
            // "AiOptions".
            string aiOptions = JsonHelper.HashToJson(new ZmHash()
            {
                  {"useAi", AppEnvironment.useAi  }
                , {"model" ,     AppEnvironment.ImageGenModelName } 
                , {"resourceId" , AppEnvironment.AiApiKey }  
                , {"multimodal", AppEnvironment.multimodal}
            });
                       
            ViewData["AiOptions"] = aiOptions;
        }
    }
}
