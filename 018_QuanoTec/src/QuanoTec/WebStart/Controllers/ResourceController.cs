/*
 * Serves configuration-time resource picker pages under ConfigTime/[action].aspx: an icon library,
 * static resources, custom JavaScript, CSS and fonts, and a style-class selector. The actions only
 * fill ViewData for their views. The four resource actions share _StaticResource and differ only
 * in the flag naming the resource area. Every page gets MainDomain, derived from the current
 * request, and popupID, and where settings is taken it falls back to
 * ApplicationConstant.ResourceSetting when null or empty.
 */
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.WebApp.PortalBase;
using System;
using System.Collections.Generic;
using System.Text.Json;
using QuanoTec.Util;
using QuanoTec.Sys.Enums;

namespace QuanoTec.WebStart.Controllers
{
    [DesignRoute("ConfigTime/[action].aspx")]
    public class ResourceController : SystemPage
    {
        #region 图标库
        /// <summary>
        /// 图标库
        /// </summary>
        public IDesignActionResult IconSelect(string fontKey, string settings, int popupID)
        {
            List<string> list = new List<string>();
            // The same list object is shown as iconlist and scanned for type names. Each entry
            // must contain a '/', because the second segment is taken as its type, e.g.
            // "solid/home" gives "home".
            LoadGenData.AddDefaultEntries(list);
            this.ViewData["iconlist"] = list;
            List<string> lstIconType = new List<string>();
            // The leading empty entry becomes the none option, labelled EditTalkResource.NoneData.
            // Type names are not deduplicated, so a type appears once per icon that has it.
            lstIconType.Add(GlobalConstant.StrEmpty);
            list.ForEach(men =>
            {
                String[] strArray = men.Split('/');
                lstIconType.Add(strArray[1]);
            });
            this.ViewData["iconTypedataOption"] = PickListUtil.BuildPickListArray(lstIconType, cons => { return cons; }, cons => { return cons == GlobalConstant.StrEmpty ? EditTalkResource.NoneData : cons; });
            this.ViewData["fontKey"] = fontKey;
            this.ViewData["MainDomain"] = MainDomain;
            this.ViewData["settings"] = string.IsNullOrEmpty(settings) ? ApplicationConstant.ResourceSetting : settings;
            this.ViewData["popupID"] = popupID;
            return View();
        }
        #endregion

        #region 静态资源
        /// <summary>
        /// 静态资源应用
        /// </summary>
        public IDesignActionResult Resource(string settings, int popupID)
        {
            _StaticResource(AppEnvironment.StaticPathName, settings, popupID);
            return View();
        }
        #endregion

        #region CustomCss

     
        /// <summary>
        /// 自定义Js
        /// </summary>
        public IDesignActionResult CustomJs(string settings, int popupID)
        {
            _StaticResource(AppEnvironment.CustomJsName, settings, popupID);
            return View();
        }
        /// <summary>
        /// 自定义Css
        /// </summary>
        public IDesignActionResult CustomCss(string settings, int popupID)
        {
            _StaticResource(AppEnvironment.CustomCssName, settings, popupID);
            return View();
        }

        /// <summary>
        /// 自定义字体
        /// </summary>
        public IDesignActionResult CustomFonts(string settings, int popupID)
        {
            _StaticResource(AppEnvironment.CustomFontsName, settings, popupID);
            return View();
        }

        /// <summary>
        /// flag names the resource area, one of the AppEnvironment names passed by the four actions
        /// above.
        /// </summary>
        private void _StaticResource(string flag, string settings, int popupID)
        {
            this.ViewData["flag"] = flag;
            this.ViewData["MainDomain"] = MainDomain;
            this.ViewData["settings"] = string.IsNullOrEmpty(settings) ? ApplicationConstant.ResourceSetting : settings;
            this.ViewData["popupID"] = popupID;
        }


        /// <summary>
        /// Recomputed on each read from the current project host, with a local IP in that URL
        /// replaced based on the current request.
        /// </summary>
        public String MainDomain => AppEnvironment.ReplaceLocalIpInUrl(Request, AppEnvironment.CurProjectHost());
        #endregion

        /// <summary>
        /// 样式选择
        /// </summary>
        public IDesignActionResult ClsStyleSelect(string stype,int popupID)
        {
            this.ViewData["stype"] = stype;
            this.ViewData["MainDomain"] = MainDomain;
            this.ViewData["popupID"] = popupID;
            return View();
        }
    }
}
