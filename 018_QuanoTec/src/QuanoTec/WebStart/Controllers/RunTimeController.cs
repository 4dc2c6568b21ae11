/*
 * Serves generated CSS, JavaScript and page HTML for the run-time under RunTime/[action].aspx.
 * Each action creates a LoadGenData generator over the package path from GenDataResolver and
 * returns the first value of the map it builds; LINQ First throws if that map is empty. Most
 * shared bundles are looked up in GlobalCacheDataUtil first and, on a miss, generated and stored
 * back under a fixed GlobalKeyHelper key, or the theme key. Custom files and per-page form output
 * are generated on every request. The actions that consult the cache also add a debug header to
 * the response.
 */
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.WebApp.PortalBase;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using Services;
using QuanoTec.Sys.Enums;

namespace QuanoTec.WebStart.Controllers
{
    [DesignRoute("RunTime/[action].aspx")]
    public class RunTimeController : DesignControllerBase
    {
        #region CSS
        public IDesignActionResult AppCommonCss()
        {
            String result = GlobalConstant.StrEmpty;
            String key = GlobalKeyHelper.AppCommonCss;
            //如果未生成，生成并缓存
            if (!GlobalCacheDataUtil.TryGetCachedAlias(key, ref result))
            {
                StringBuilder sbSqlError = new StringBuilder();
                LoadGenData db = new LoadGenData();
                String filePath = GenDataResolver.GetPackagePath();
                result = db.BuildCommonCssMap(filePath, GenUIType.Css, sbSqlError).Values.First();
                GlobalCacheDataUtil.TrySetCachedAlias(key, result);
            }
            AppEnvironment.AddDebugHeader(Request);
            return Content(result, "text/css");
        }
        public IDesignActionResult AppDefaultCss()
        {
            String result = GlobalConstant.StrEmpty;
            String key = GlobalKeyHelper.AppDefaultCss;
            //如果未生成，生成并缓存
            if (!GlobalCacheDataUtil.TryGetCachedAlias(key, ref result))
            {
                StringBuilder sbSqlError = new StringBuilder();
                LoadGenData db = new LoadGenData();
                String filePath = GenDataResolver.GetPackagePath();
                result = db.BuildDefaultCssMap(filePath, GenUIType.Css, sbSqlError).Values.First();
                GlobalCacheDataUtil.TrySetCachedAlias(key, result);
            }
            AppEnvironment.AddDebugHeader(Request);
            return Content(result, "text/css");
        }
        #endregion

        #region Script

        public IDesignActionResult AppCommonJs()
        {
            string result = GlobalConstant.StrEmpty;
            string key = GlobalKeyHelper.AppCommonJs;
            //如果未取到缓存，重新生成
            if (!GlobalCacheDataUtil.TryGetCachedAlias(key, ref result))
            {
                StringBuilder sbSqlError = new StringBuilder();
                LoadGenData db = new LoadGenData();
                String filePath = GenDataResolver.GetPackagePath();
                result = db.BuildCommonJsMap(filePath, GenUIType.Script, sbSqlError).Values.First();
            }
            AppEnvironment.AddDebugHeader(Request);
            return Content(result, "application/x-javascript");
        }


        /// <summary>
        /// 取得自定义css
        /// </summary>
        public IDesignActionResult CustomCss(String key, String dv, Boolean raw)
        {
            StringBuilder sbSqlError = new StringBuilder();
            LoadGenData db = new LoadGenData();
            String filePath = GenDataResolver.GetPackagePath();
            string result = GlobalConstant.StrEmpty;
            // The path is the custom CSS root, then the Raw or Core folder chosen by raw, then dv,
            // then key plus ".css"; e.g. raw false, dv "blue", key "site" gives
            // root/(CoreName)/blue/site.css.
            String fileName = Path.Combine(AppEnvironment.GetCustomCssPath(), raw ? GlobalConstant.RawName : GlobalConstant.CoreName, dv, key + ".css");
            // The file is read only when IsUnderFolder places the combined path inside the custom
            // CSS root and the file exists; otherwise the response is an empty stylesheet. Nothing
            // here is cached.
            if (QuanoTec.WebApp.Service.CodeTaskController.IsUnderFolder(AppEnvironment.GetCustomCssPath(), fileName) && System.IO.File.Exists(fileName))
            {
                result = db.BuildOptionalGenDataMap(filePath, GenUIType.Css, fileName, raw, sbSqlError).Values.First();
            }
            return Content(result, "text/css");
        }


        /// <summary>
        /// 取得自定义Js
        /// </summary>
        public IDesignActionResult CustomJs(String key, String dv, Boolean raw)
        {
            StringBuilder sbSqlError = new StringBuilder();
            LoadGenData db = new LoadGenData();
            String filePath = GenDataResolver.GetPackagePath();
            string result = GlobalConstant.StrEmpty;
            // Same path layout as CustomCss under the custom JS root with a .js extension; the
            // generator here is BuildGenDataMap, and a missing file or one outside the root yields
            // an empty script.
            String fileName = Path.Combine(AppEnvironment.GetCustomJsPath(), raw ? GlobalConstant.RawName : GlobalConstant.CoreName, dv, key + ".js");
            if (QuanoTec.WebApp.Service.CodeTaskController.IsUnderFolder(AppEnvironment.GetCustomJsPath(), fileName) && System.IO.File.Exists(fileName))
            {
                result = db.BuildGenDataMap(filePath, GenUIType.Script, fileName, raw, sbSqlError).Values.First();
            }
            return Content(result, "application/x-javascript");
        }


        /// <summary>
        /// 取得色彩方案Css
        /// </summary>
        public IDesignActionResult AppThemeCss(String key)
        {

            String result = GlobalConstant.StrEmpty;
            //如果未生成，生成并缓存
            if (!GlobalCacheDataUtil.TryGetCachedText(key, ref result))
            {
                StringBuilder sbSqlError = new StringBuilder();
                LoadGenData db = new LoadGenData();
                String filePath = GenDataResolver.GetPackagePath();
                //优先取指定的，如果没定义取默认的
                if (string.IsNullOrEmpty(key))
                {
                    SysSetTheme condition = new SysSetTheme();
                    condition.SerialNo = AppEnvironment.CurGlobal.AppStyle;
                    SysSetTheme model;
                    if (BasicInstance<ThemeService>.Instance.GetTheme(filePath, condition, out model, ref sbSqlError))
                    {
                        key = model.Name;
                    }
                }
                result = db.BuildThemeCssMap(filePath, key, GenUIType.Css, sbSqlError).Values.First();
                // Stored under key as it stands after the fallback, i.e. the resolved theme name
                // when the default was used.
                GlobalCacheDataUtil.TrySetCachedText(key, result);
            }
            AppEnvironment.AddDebugHeader(Request);
            return Content(result, "text/css");
        }
        #endregion



        #region 自定义设计器库

        public IDesignActionResult CustomComponent()
        {
            String result = GlobalConstant.StrEmpty;
            String key = GlobalKeyHelper.CustomComponent;
            //如果未生成，生成并缓存
            if (!GlobalCacheDataUtil.TryGetCachedLabel(key, ref result))
            {
                StringBuilder sbSqlError = new StringBuilder();
                LoadGenData db = new LoadGenData();
                String filePath = GenDataResolver.GetPackagePath();
                result = db.BuildAllPageMap(filePath, GenUIType.Script, sbSqlError).Values.First();
                GlobalCacheDataUtil.TrySetCachedLabel(key, result);
            }
            AppEnvironment.AddDebugHeader(Request);
            return Content(result, "application/x-javascript");
        }


        public IDesignActionResult CustomComponentStyle()
        {
            String result = GlobalConstant.StrEmpty;
            String key = GlobalKeyHelper.CustomComponentStyle;
            //如果未生成，生成并缓存
            if (!GlobalCacheDataUtil.TryGetCachedLabel(key, ref result))
            {
                StringBuilder sbSqlError = new StringBuilder();
                LoadGenData db = new LoadGenData();
                String filePath = GenDataResolver.GetPackagePath();
                result = db.BuildAllPageMap(filePath, GenUIType.Css, sbSqlError).Values.First();
                GlobalCacheDataUtil.TrySetCachedLabel(key, result);
            }
            AppEnvironment.AddDebugHeader(Request);
            return Content(result, "text/css");
        }
        #endregion




        public IDesignActionResult CustomFormScript()
        {
            // Menu, id, page and MenuAlias come from the query string and go unchanged to
            // BuildPageMap. The three form actions differ only in GenUIType and content type, and
            // none of them cache.
            String menu = Request.QueryString("Menu");
            String id = Request.QueryString("id");
            String page = Request.QueryString("page");
            String MenuAlias = Request.QueryString("MenuAlias");
            string result = string.Empty;
            StringBuilder sbSqlError = new StringBuilder();
            LoadGenData db = new LoadGenData();
            String filePath = GenDataResolver.GetPackagePath();
            result = db.BuildPageMap(filePath, GenUIType.Script, menu, id, page, MenuAlias, sbSqlError).Values.First();
            return Content(result, "application/x-javascript");
        }


        public IDesignActionResult CustomFormStyle()
        {
            String menu = Request.QueryString("Menu");
            String id = Request.QueryString("id");
            String page = Request.QueryString("page");
            String MenuAlias = Request.QueryString("MenuAlias");
            string result = string.Empty;
            StringBuilder sbSqlError = new StringBuilder();
            LoadGenData db = new LoadGenData();
            String filePath = GenDataResolver.GetPackagePath();
            result = db.BuildPageMap(filePath, GenUIType.Css, menu, id, page, MenuAlias, sbSqlError).Values.First();
            return Content(result, "text/css");
        }

        public IDesignActionResult CustomFormView()
        {
            String menu = Request.QueryString("Menu");
            String id = Request.QueryString("id");
            String page = Request.QueryString("page");
            String MenuAlias = Request.QueryString("MenuAlias");
            string result = string.Empty;
            StringBuilder sbSqlError = new StringBuilder();
            LoadGenData db = new LoadGenData();
            String filePath = GenDataResolver.GetPackagePath();
            result = db.BuildPageMap(filePath, GenUIType.Html, menu, id, page, MenuAlias, sbSqlError).Values.First();
            // Unlike the script and style actions, no content type is given for the HTML output.
            return Content(result, null);
        }

    }
}
