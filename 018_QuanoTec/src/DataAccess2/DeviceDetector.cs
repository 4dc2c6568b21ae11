/*
 * Turns text keys into DeviceType and BackendDeviceType flag values, tests whether a LanguageType
 * fits a parsed value, and maps breakpoint flags back to their keys. Both parsers lower-case and
 * trim the input, then compare it in order against strings returned by ResourceKeys methods, and
 * the first match wins. Some device keys produce a union of several DeviceType flags rather than
 * one. The two support checks take those parsed values and test them with equality against All or
 * with HasFlag. GetBreakpointKey goes the other way, returning the same ResourceKeys string that
 * ParseDeviceType maps to each breakpoint flag.
 */
using DallaRen;
using QuanoTec.Sys.Model;
using ResourceKeys = Core2.ResourceKeys;

namespace DataAccess2
{
    /// <summary>
    /// Stateless helper: every member is a constant or a static method, so calls need no setup and
    /// can come in any order.
    /// </summary>
    internal class DeviceDetector
    {
        /// <summary>
        /// Lower-case tag names, mostly in pairs with a "not_" negation; webpc, webmobile, webvue,
        /// webreact, napp and rn have no negated form here.
        /// </summary>
        internal const string WebPcTag = "webpc";
        internal const string WebMobileTag = "webmobile";
        internal const string NotWebPcTag = "not_webpc";
        internal const string WebTag = "web";
        internal const string NotWebTag = "not_web";
        internal const string PcTag = "pc";
        internal const string NotPcTag = "not_pc";
        internal const string MobileTag = "mobile";
        internal const string NotMobileTag = "not_mobile";
        internal const string AppTag = "app";
        internal const string NotAppTag = "not_app";
        internal const string AllAppTag = "allapp";
        internal const string NotAllAppTag = "not_allapp";
        internal const string WebAppTag = "webapp";
        internal const string NotWebAppTag = "not_webapp";
        internal const string WebClientTag = "webclient";
        internal const string NotWebClientTag = "not_webclient";
        internal const string WpTag = "wp";
        internal const string NotWpTag = "not_wp";
        internal const string WxXcxTag = "wxxcx";
        internal const string NotWxXcxTag = "not_wxxcx";
        internal const string UniAppTag = "uniapp";
        internal const string NotUniAppTag = "not_uniapp";
        internal const string WinPcTag = "winpc";
        internal const string NotWinPcTag = "not_wippc";
        internal const string WebVueTag = "webvue";
        internal const string WebReactTag = "webreact";
        internal const string AllReactTag = "allreact";
        internal const string NotAllReactTag = "not_allreact";
        internal const string AllVueTag = "allvue";
        internal const string NotAllVueTag = "not_allvue";
        internal const string NAppTag = "napp";
        internal const string RnTag = "rn";
        /// <summary>
        /// Breakpoint tag names, an exact size (xs to xl) or a bound relative to md or lg; none of
        /// them has a "not_" form.
        /// </summary>
        internal const string PcXsTag = "pc_xs";
        internal const string PcSmTag = "pc_sm";
        internal const string PcMdTag = "pc_md";
        internal const string PcLgTag = "pc_lg";
        internal const string PcXlTag = "pc_xl";
        internal const string PcLtMdTag = "pc_lt_md";
        internal const string PcGeMdTag = "pc_ge_md";
        internal const string PcLtLgTag = "pc_lt_lg";
        internal const string PcGeLgTag = "pc_ge_lg";

        /// <summary>
        /// Unlike GetBreakpointKey, this never falls back to a key: unknown text yields
        /// DeviceType.None, so callers must treat None as "not recognised".
        /// </summary>
        internal static DeviceType ParseDeviceType(string c)
        {
            DeviceType deviceType = DeviceType.None;
            // Input is normalised first, so " ABC " and "abc" compare the same; a null argument
            // throws on ToLower before any comparison.
            string key = c.ToLower().Trim();
            // The chain is tested top to bottom and stops at the first key equal to the input.
            // Several branches assign an explicit union of platform flags, so the result can carry
            // many bits and callers should test it with HasFlag, not equality. Some different keys
            // give the same value: akls and aspk both give Pc, asot and asow both give Mobile, and
            // aklv, aspu and aqvz all give NApp. The aqvy/asop, asoq/asoz, aklt/aspl and aspj/asps
            // branches each accept either of two keys.
            if (key == ResourceKeys.asoe())
                deviceType = DeviceType.WebPc;
            else if (key == ResourceKeys.asol())
                deviceType = DeviceType.WebMobileVue | DeviceType.WinPc | DeviceType.NApp | DeviceType.WeiXinXcx | DeviceType.UniApp | DeviceType.WebMobileReact | DeviceType.WebApp;
            else if (key == ResourceKeys.asor())
                deviceType = DeviceType.WP;
            else if (key == ResourceKeys.asos())
                deviceType = DeviceType.NApp | DeviceType.WeiXinXcx | DeviceType.UniApp;
            else if (key == ResourceKeys.asom())
                deviceType = DeviceType.WebMobile;
            else if (key == ResourceKeys.asox())
                deviceType = DeviceType.WebPcVue | DeviceType.WinPc | DeviceType.NApp | DeviceType.WeiXinXcx | DeviceType.UniApp | DeviceType.WebPcReact | DeviceType.WebApp;
            else if (key == ResourceKeys.aspa())
                deviceType = DeviceType.Web;
            else if (key == ResourceKeys.aspc())
                deviceType = DeviceType.WinPc | DeviceType.NApp | DeviceType.WeiXinXcx | DeviceType.UniApp | DeviceType.WebApp;
            else if (key == ResourceKeys.asof())
                deviceType = DeviceType.WinPc;
            else if (key == ResourceKeys.ason())
                deviceType = DeviceType.WebPcVue | DeviceType.WebMobileVue | DeviceType.NApp | DeviceType.WeiXinXcx | DeviceType.UniApp | DeviceType.WebPcReact | DeviceType.WebMobileReact | DeviceType.WebApp;
            else if (key == ResourceKeys.aklv())
                deviceType = DeviceType.NApp;
            else if (key == ResourceKeys.aspd())
                deviceType = DeviceType.WebPcVue | DeviceType.WebMobileVue | DeviceType.WinPc | DeviceType.WeiXinXcx | DeviceType.UniApp | DeviceType.WebPcReact | DeviceType.WebMobileReact | DeviceType.WebApp;
            else if (key == ResourceKeys.asou())
                deviceType = DeviceType.AllApp;
            else if (key == ResourceKeys.aspg())
                deviceType = DeviceType.WebPcVue | DeviceType.WebMobileVue | DeviceType.WinPc | DeviceType.WeiXinXcx | DeviceType.UniApp | DeviceType.WebPcReact | DeviceType.WebMobileReact;
            else if (key == ResourceKeys.aqwa())
                deviceType = DeviceType.WebApp;
            else if (key == ResourceKeys.aspi())
                deviceType = DeviceType.WebPcVue | DeviceType.WebMobileVue | DeviceType.WinPc | DeviceType.NApp | DeviceType.WeiXinXcx | DeviceType.UniApp | DeviceType.WebPcReact | DeviceType.WebMobileReact;
            else if (key == ResourceKeys.asoo())
                deviceType = DeviceType.WebClient;
            else if (key == ResourceKeys.asoy())
                deviceType = DeviceType.WebPcVue | DeviceType.WebMobileVue | DeviceType.NApp | DeviceType.WeiXinXcx | DeviceType.UniApp | DeviceType.WebPcReact | DeviceType.WebMobileReact;
            else if (key == ResourceKeys.aqvy() || key == ResourceKeys.asop())
                deviceType = DeviceType.WeiXinXcx;
            else if (key == ResourceKeys.asoq() || key == ResourceKeys.asoz())
                deviceType = DeviceType.WebPcVue | DeviceType.WebMobileVue | DeviceType.WinPc | DeviceType.NApp | DeviceType.UniApp | DeviceType.WebPcReact | DeviceType.WebMobileReact | DeviceType.WebApp;
            else if (key == ResourceKeys.aklt() || key == ResourceKeys.aspl())
                deviceType = DeviceType.UniApp;
            else if (key == ResourceKeys.aspj() || key == ResourceKeys.asps())
                deviceType = DeviceType.WebPcVue | DeviceType.WebMobileVue | DeviceType.WinPc | DeviceType.NApp | DeviceType.WeiXinXcx | DeviceType.WebPcReact | DeviceType.WebMobileReact | DeviceType.WebApp;
            else if (key == ResourceKeys.akls())
                deviceType = DeviceType.Pc;
            else if (key == ResourceKeys.asot())
                deviceType = DeviceType.Mobile;
            else if (key == ResourceKeys.aspb())
                deviceType = DeviceType.Xcx;
            else if (key == ResourceKeys.aspe())
                deviceType = DeviceType.WebPcVue | DeviceType.WebMobileVue | DeviceType.WinPc | DeviceType.NApp | DeviceType.WebPcReact | DeviceType.WebMobileReact | DeviceType.WebApp;
            else if (key == ResourceKeys.asow())
                deviceType = DeviceType.Mobile;
            else if (key == ResourceKeys.aspk())
                deviceType = DeviceType.Pc;
            else if (key == ResourceKeys.aihr())
                deviceType = DeviceType.All;
            else if (key == ResourceKeys.aspu())
                deviceType = DeviceType.NApp;
            else if (key == ResourceKeys.aqvz())
                deviceType = DeviceType.NApp;
            else if (key == ResourceKeys.aspf())
                deviceType = DeviceType.WebVue;
            else if (key == ResourceKeys.aspm())
                deviceType = DeviceType.WebReact;
            else if (key == ResourceKeys.aspn())
                deviceType = DeviceType.AllReact;
            else if (key == ResourceKeys.aspt())
                deviceType = DeviceType.WebPcVue | DeviceType.WebMobileVue | DeviceType.WinPc | DeviceType.WeiXinXcx | DeviceType.UniApp | DeviceType.WebApp;
            else if (key == ResourceKeys.asov())
                deviceType = DeviceType.AllVue;
            else if (key == ResourceKeys.asph())
                deviceType = DeviceType.WeiXinXcx | DeviceType.WebPcReact | DeviceType.WebMobileReact;
            else if (key == ResourceKeys.asog())
                deviceType = DeviceType.PcExtraSmall;
            else if (key == ResourceKeys.asoh())
                deviceType = DeviceType.PcSmall;
            else if (key == ResourceKeys.asoi())
                deviceType = DeviceType.PcMedium;
            else if (key == ResourceKeys.asoj())
                deviceType = DeviceType.PcLarge;
            else if (key == ResourceKeys.asok())
                deviceType = DeviceType.PcExtraLarge;
            else if (key == ResourceKeys.aspo())
                deviceType = DeviceType.PcLessThanMedium;
            else if (key == ResourceKeys.aspp())
                deviceType = DeviceType.PcGreaterOrEqualMedium;
            else if (key == ResourceKeys.aspq())
                deviceType = DeviceType.PcLessThanLarge;
            else if (key == ResourceKeys.aspr())
                deviceType = DeviceType.PcGreaterOrEqualLarge;
            // Holds either the value from the one matching branch or the initial None.
            return deviceType;
        }

        /// <summary>
        /// Same lookup pattern as ParseDeviceType, but each branch assigns one BackendDeviceType
        /// value, never a union.
        /// </summary>
        internal static BackendDeviceType ParseBackendDeviceType(string c)
        {
            // Stays None when no key matches, which IsBackendLanguageSupported then rejects for
            // every language unless None's value equals All or contains the tested flag.
            var sourceType = BackendDeviceType.None;
            // Same normalisation as ParseDeviceType, with the same throw on a null argument.
            string key = c.ToLower().Trim();
            // The aihr key is also the one that gives DeviceType.All in ParseDeviceType, so one
            // string selects "all" in both parsers.
            if (key == ResourceKeys.aspv())
                sourceType = BackendDeviceType.CSharp;
            else if (key == ResourceKeys.alvf())
                sourceType = BackendDeviceType.Java;
            else if (key == ResourceKeys.alvg())
                sourceType = BackendDeviceType.Php;
            else if (key == ResourceKeys.aqvv())
                sourceType = BackendDeviceType.Python;
            else if (key == ResourceKeys.aqvx())
                sourceType = BackendDeviceType.NodeTs;
            else if (key == ResourceKeys.aqvw())
                sourceType = BackendDeviceType.NodeJs;
            else if (key == ResourceKeys.aihr())
                sourceType = BackendDeviceType.All;

            // Either the single matched backend or None.
            return sourceType;
        }

        /// <summary>
        /// Returns true when the backend value covers the language. All is accepted by equality;
        /// any other value is tested with HasFlag, so a value combining several backend flags
        /// passes for each of them.
        /// </summary>
        internal static bool IsBackendLanguageSupported(BackendDeviceType c, LanguageType e)
        {
            // Covers only the six backend languages; front-end languages fall to the default and
            // are rejected here even when c is All.
            switch (e)
            {
                // Each case names one backend flag, e.g. c = Java passes WinJava but fails
                // WinCSharp.
                case LanguageType.WinJava:
                    return c == BackendDeviceType.All || c.HasFlag(BackendDeviceType.Java);
                case LanguageType.WinCSharp:
                    return c == BackendDeviceType.All || c.HasFlag(BackendDeviceType.CSharp);
                case LanguageType.WinPHP:
                    return c == BackendDeviceType.All || c.HasFlag(BackendDeviceType.Php);
                case LanguageType.Python:
                    return c == BackendDeviceType.All || c.HasFlag(BackendDeviceType.Python);
                case LanguageType.NodeTypeScript:
                    return c == BackendDeviceType.All || c.HasFlag(BackendDeviceType.NodeTs);
                case LanguageType.NodeJavaScript:
                    return c == BackendDeviceType.All || c.HasFlag(BackendDeviceType.NodeJs);
                // Any language not listed, front-end ones included, is unsupported.
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// 语言类型是否匹配设备类型
        /// </summary>
        internal static bool IsLanguageSupported(DeviceType c, LanguageType e)
        {
            // Languages come in Script/Html/Css groups, and each member of a group gets the same
            // answer.
            switch (e)
            {
                // Win Vue output is allowed for All or for a value carrying WinPc, WP or
                // WebClient.
                case LanguageType.WinVueScript:
                case LanguageType.WinVueHtml:
                case LanguageType.WinVueCss:
                    return c == DeviceType.All || c.HasFlag(DeviceType.WinPc) || c.HasFlag(DeviceType.WP) || c.HasFlag(DeviceType.WebClient);
                // Mobile Vue output is allowed for WebApp, Mobile, WP, AllApp or WebClient, so the
                // Pc and Mobile parse results give different answers for the Win and Mobi groups.
                case LanguageType.MobiVueCss:
                case LanguageType.MobiVueHtml:
                case LanguageType.MobiVueScript:
                    return c == DeviceType.All || c.HasFlag(DeviceType.WebApp) || c.HasFlag(DeviceType.Mobile) || c.HasFlag(DeviceType.WP) || c.HasFlag(DeviceType.AllApp) || c.HasFlag(DeviceType.WebClient);
                // Web Vue output accepts the general Web, WebPc and WebMobile values as well as
                // the Vue-specific flags; the React case below is the same with React flags in
                // their place.
                case LanguageType.WebVueScript:
                case LanguageType.WebVueHtml:
                case LanguageType.WebVueCss:
                    return c == DeviceType.All || c.HasFlag(DeviceType.Web) || c.HasFlag(DeviceType.WebVue) || c.HasFlag(DeviceType.WebPcVue) || c.HasFlag(DeviceType.WebMobileVue) || c.HasFlag(DeviceType.WebPc) || c.HasFlag(DeviceType.WebMobile);
                case LanguageType.WebReactScript:
                case LanguageType.WebReactHtml:
                case LanguageType.WebReactCss:
                    return c == DeviceType.All || c.HasFlag(DeviceType.Web) || c.HasFlag(DeviceType.WebReact) || c.HasFlag(DeviceType.WebPcReact) || c.HasFlag(DeviceType.WebMobileReact) || c.HasFlag(DeviceType.WebPc) || c.HasFlag(DeviceType.WebMobile);
                // From here on there is no test against All, so DeviceType.All passes only if its
                // value includes the tested bit.
                case LanguageType.WeiXinScript:
                case LanguageType.WeiXinHtml:
                case LanguageType.WeiXinCss:
                case LanguageType.WeiXinJson:
                    // The Json language exists only in this group; e.g. the union from the asos
                    // key (NApp, WeiXinXcx, UniApp) passes every WeiXin language.
                    return c.HasFlag(DeviceType.WeiXinXcx);
                case LanguageType.UniAppScript:
                case LanguageType.UniAppHtml:
                case LanguageType.UniAppCss:
                    // With the same asos union, UniAppCss passes because UniApp is among its bits.
                    return c.HasFlag(DeviceType.UniApp);
                // Weex and React Native output both depend on NApp alone, so a value with NApp
                // accepts both groups and one without it rejects both.
                case LanguageType.WeexScript:
                case LanguageType.WeexHtml:
                case LanguageType.WeexCss:
                    return c.HasFlag(DeviceType.NApp);
                case LanguageType.ReactNativeScript:
                case LanguageType.ReactNativeHtml:
                case LanguageType.ReactNativeCss:
                    return c.HasFlag(DeviceType.NApp);
                // Backend languages and any other unlisted language are never front-end matches.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reverse of the breakpoint branches in ParseDeviceType: for each breakpoint flag it
        /// returns the same ResourceKeys string that the parser maps to that flag.
        /// </summary>
        internal static string GetBreakpointKey(DeviceType c)
        {
            // Checks run from exact sizes (ExtraSmall to ExtraLarge) to bounds (LessThanMedium to
            // GreaterOrEqualLarge), so if c carries several breakpoint bits the earliest in this
            // order decides. For example, PcSmall together with PcLessThanLarge returns the
            // PcSmall key.
            if (c.HasFlag(DeviceType.PcExtraSmall))
            {
                return ResourceKeys.asog();
            }
            if (c.HasFlag(DeviceType.PcSmall))
            {
                return ResourceKeys.asoh();
            }
            if (c.HasFlag(DeviceType.PcMedium))
            {
                return ResourceKeys.asoi();
            }
            if (c.HasFlag(DeviceType.PcLarge))
            {
                return ResourceKeys.asoj();
            }
            if (c.HasFlag(DeviceType.PcExtraLarge))
            {
                return ResourceKeys.asok();
            }
            // Bound flags are reached only when no exact size flag matched.
            if (c.HasFlag(DeviceType.PcLessThanMedium))
            {
                return ResourceKeys.aspo();
            }
            if (c.HasFlag(DeviceType.PcGreaterOrEqualMedium))
            {
                return ResourceKeys.aspp();
            }
            if (c.HasFlag(DeviceType.PcLessThanLarge))
            {
                return ResourceKeys.aspq();
            }
            if (c.HasFlag(DeviceType.PcGreaterOrEqualLarge))
            {
                return ResourceKeys.aspr();
            }
            // With no breakpoint flag in c, the method returns the ahpr key instead of null, so
            // callers always get a string.
            return ResourceKeys.ahpr();
        }
    }
}
