/*
 * Target devices as flag bits. Single devices take bits 0x01 to 0x100, and the named groups OR
 * them together. The Pc size bits from 0x400 to 0x40000 sit above that range, so one value can
 * combine a device set with a size rule.
 */
using System;

namespace QuanoTec.Sys.Model
{
    [Flags]
    public enum DeviceType
    {
        None = 0x0,

        WebPcVue = 0x01,

        WebMobileVue = 0x02,

        WinPc = 0x04,

        NApp = 0x08,

        /// <summary>
        /// ReactNativeApp shares bit 0x08 with NApp, so a value cannot tell them apart.
        /// </summary>
        ReactNativeApp = 0x08,

        WeiXinXcx = 0x10,

        UniApp = 0x20,

        WebPcReact = 0x40,

        WebMobileReact = 0x80,

        WebApp = 0x100,

        WebVue = WebPcVue | WebMobileVue,

        WebReact = WebPcReact | WebMobileReact,

        WebPc = WebPcVue | WebPcReact,

        WebMobile = WebMobileVue | WebMobileReact,

        App = NApp,

        AllReact = WebReact | App,

        AllVue = WebVue | App | WinPc | UniApp | WebApp,

        Web = WebPc | WebMobile,

        Pc = WebPc | WinPc,

        WebClient = WebApp | WinPc,

        WP = Web | WinPc | WebApp,

        Xcx = WeiXinXcx | UniApp,

        Mobile = WeiXinXcx | UniApp | WebMobile | App | WebApp,

        AllApp  = WebApp | App,

        

        /// <summary>
        /// All works out to 0x1FF, which is every device bit but none of the Pc size bits.
        /// </summary>
        All = Web | Pc | NApp | WeiXinXcx | UniApp | WebApp,

        PcExtraSmall = 0x400,

        PcSmall = 0x800,

        PcMedium = 0x1000,

        PcLarge = 0x2000,

        PcExtraLarge = 0x4000,

        PcLessThanMedium = 0x8000,

        PcGreaterOrEqualMedium = 0x10000,

        PcLessThanLarge = 0x20000,

        PcGreaterOrEqualLarge = 0x40000,
    }
}
