/*
 * Holds the settings for one code-generation run: the target platform, template engine, code name,
 * extra key/value entries, style variables, work path and a shared store of temporary data. The
 * target platform (TargetType) decides which Language is chosen. The CSS, HTML and script Apply
 * methods all overwrite the same Language property, so whichever ran last decides its value.
 * RegisterPathEntry builds a string from resource keys and records it through AddExtraValue, which
 * keeps only the first value for each key. GenCodeUILanguageSet carries only the platform,
 * template and code name.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace QuanoTec.Sys.GenCode
{
    public class GenCodeLanguageSet
    {
        #region 实体
        /// <summary>
        /// The only slot the CSS, HTML and script Apply methods write to, so it always reflects the
        /// most recent of those calls.
        /// </summary>
        internal DallaRen.LanguageType Language { get; set; }
        internal ZmTemplate.TemplateEngine Template { get; set; }
        internal QuanoTec.Sys.Core.TransType TargetType { get; set; }
        internal string CodeName { get; set; }
        /// <summary>
        /// Unlike StyleVariables, this has no initializer, so it must be assigned before
        /// AddExtraValue or RegisterPathEntry is called.
        /// </summary>
        internal Dictionary<string, string> ExtraValues { get; set; }
        // 样式变量（名称 -> 值，逐条写成样式条目）与生成文件的工作目录
        internal Dictionary<string, string> StyleVariables { get; set; } = new Dictionary<string, string>();
        internal string WorkPath { get; set; }
        // 其他文件按下列名称读取上面的模板、平台与代码名
        internal QuanoTec.Sys.Core.TransType TransType => TargetType;

        /// <summary>
        /// GenCode时候的临时数据存储 同时生成多个文件
        /// </summary>
        public Dictionary<string, object> TempGenData = new Dictionary<string, object>();
        #endregion
        #region 构造
        /// <summary>
        /// Sets nothing, so TargetType keeps its enum default and Template, CodeName, ExtraValues
        /// and WorkPath stay null until a caller assigns them.
        /// </summary>
        public GenCodeLanguageSet()
        {           
        }
        /// <summary>
        /// 是否是Web基因
        /// </summary>
        internal bool IsWebBased
        {
            get
            {
                // True only for WebReact and WebVue; WinVue, MobiVue, UniApp and the other
                // platforms count as non-web here.
                return this.TargetType == QuanoTec.Sys.Core.TransType.WebReact
                    || this.TargetType == QuanoTec.Sys.Core.TransType.WebVue;//网页
            }
        }
        #endregion
        #region 方法
        /// <summary>
        /// Writes to the set passed in rather than to this instance. A TargetType not in the chain
        /// leaves that set's Language unchanged instead of resetting it. WinWPF maps to the same
        /// WinWPF language in both the CSS and HTML methods.
        /// </summary>
        internal void ApplyCssLanguage(GenCodeLanguageSet set)
        {
            if (set.TargetType == QuanoTec.Sys.Core.TransType.WeiXinApp)
            {
                set.Language = DallaRen.LanguageType.WeiXinCss;
            }
            else if (set.TargetType == QuanoTec.Sys.Core.TransType.WinWPF)
            {
                set.Language = DallaRen.LanguageType.WinWPF;
            }
            else if (set.TargetType == QuanoTec.Sys.Core.TransType.WebVue)
            {
                set.Language = DallaRen.LanguageType.WebVueCss;
            }
            else if (set.TargetType == QuanoTec.Sys.Core.TransType.WinVue)
            {
                set.Language = DallaRen.LanguageType.WinVueCss;
            }
            else if (set.TargetType == QuanoTec.Sys.Core.TransType.MobiVue)
            {
                set.Language = DallaRen.LanguageType.MobiVueCss;
            }
            else if (set.TargetType == QuanoTec.Sys.Core.TransType.Weex)
            {
                set.Language = DallaRen.LanguageType.WeexCss;
            }
            else if (set.TargetType == QuanoTec.Sys.Core.TransType.ReactNative)
            {
                set.Language = DallaRen.LanguageType.ReactNativeCss;
            }
            else if (set.TargetType == QuanoTec.Sys.Core.TransType.WebReact)
            {
                set.Language = DallaRen.LanguageType.WebReactCss;
            }
            else if (set.TargetType == QuanoTec.Sys.Core.TransType.UniApp)
            {
                set.Language = DallaRen.LanguageType.UniAppCss;
            }
        }
        /// <summary>
        /// 计算出Css类型
        /// </summary>
        internal void RefreshCssLanguage()
        {
            // Runs the shared mapping on this instance, so Language becomes the CSS language for
            // the current TargetType.
            ApplyCssLanguage(this);
        }
        /// <summary>
        /// 计算出Html类型
        /// </summary>
        internal void ApplyHtmlLanguage()
        {
            // Same platform chain as the CSS mapping, but it picks the markup language. With no
            // match, Language keeps whatever an earlier Apply call left.
            if (this.TargetType == QuanoTec.Sys.Core.TransType.WeiXinApp)
            {
                this.Language = DallaRen.LanguageType.WeiXinHtml;
            }
            else if (this.TargetType == QuanoTec.Sys.Core.TransType.WinWPF)
            {
                this.Language = DallaRen.LanguageType.WinWPF;
            }
            else if (this.TargetType == QuanoTec.Sys.Core.TransType.WebVue)
            {
                this.Language = DallaRen.LanguageType.WebVueHtml;
            }
            else if (this.TargetType == QuanoTec.Sys.Core.TransType.MobiVue)
            {
                this.Language = DallaRen.LanguageType.MobiVueHtml;
            }
            else if (this.TargetType == QuanoTec.Sys.Core.TransType.WinVue)
            {
                this.Language = DallaRen.LanguageType.WinVueHtml;
            }
            else if (this.TargetType == QuanoTec.Sys.Core.TransType.Weex)
            {
                this.Language = DallaRen.LanguageType.WeexHtml;
            }
            else if (this.TargetType == QuanoTec.Sys.Core.TransType.ReactNative)
            {
                this.Language = DallaRen.LanguageType.ReactNativeHtml;
            }
            else if (this.TargetType == QuanoTec.Sys.Core.TransType.WebReact)
            {
                this.Language = DallaRen.LanguageType.WebReactHtml;
            }
            else if (this.TargetType == QuanoTec.Sys.Core.TransType.UniApp)
            {
                this.Language = DallaRen.LanguageType.UniAppHtml;
            }
        }
        /// <summary>
        /// 计算出语言类型
        /// </summary>
        internal void ApplyScriptLanguage()
        {
            // Unlike the CSS and HTML methods, this always assigns Language, because
            // GetScriptLanguage falls back to a default value.
            DallaRen.LanguageType type = GetScriptLanguage(this.TargetType);
            this.Language = type;
        }
        /// <summary>
        /// 通过平台类型转换到语言类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal static DallaRen.LanguageType GetScriptLanguage(QuanoTec.Sys.Core.TransType type)
        {
            // Static, so callers without a set (for example with only a GenCodeUILanguageSet's
            // TargetType) can use it. WinWPF maps to WinCSharp rather than to a script type.
            if (type == QuanoTec.Sys.Core.TransType.WeiXinApp)
            {
                return DallaRen.LanguageType.WeiXinScript;
            }
            else if (type == QuanoTec.Sys.Core.TransType.WinWPF)
            {
                return DallaRen.LanguageType.WinCSharp;
            }
            else if (type == QuanoTec.Sys.Core.TransType.WebVue)
            {
                return DallaRen.LanguageType.WebVueScript;
            }
            else if (type == QuanoTec.Sys.Core.TransType.WinVue)
            {
                return DallaRen.LanguageType.WinVueScript;
            }
            else if (type == QuanoTec.Sys.Core.TransType.MobiVue)
            {
                return DallaRen.LanguageType.MobiVueScript;
            }
            else if (type == QuanoTec.Sys.Core.TransType.Weex)
            {
                return DallaRen.LanguageType.WeexScript;
            }
            else if (type == QuanoTec.Sys.Core.TransType.ReactNative)
            {
                return DallaRen.LanguageType.ReactNativeScript;
            }
            else if (type == QuanoTec.Sys.Core.TransType.WebReact)
            {
                return DallaRen.LanguageType.WebReactScript;
            }
            else if (type == QuanoTec.Sys.Core.TransType.UniApp)
            {
                return DallaRen.LanguageType.UniAppScript;
            }
            // Fallback for any platform not listed above, so an unmatched TargetType is treated as
            // Vue web script.
            return DallaRen.LanguageType.WebVueScript;
        }
        /// <summary>
        /// 登记路径条目
        /// </summary>
        /// <param name="isMobiCss"></param>
        /// <param name="keepTag"></param>
        /// <param name="weiXinCssType"></param>
        /// <param name="wpfHtmlType"></param>
        /// <param name="normType"></param>
        /// <param name="outputType"></param>
        internal void RegisterPathEntry(bool isMobiCss, bool keepTag, string weiXinCssType, string wpfHtmlType, string normType, string outputType)
        {
            // The optional part is appended once for each flag that is false. Example:
            // isMobiCss=false and keepTag=true give prefix + one optional part; both false give
            // prefix + two optional parts.
            string weiXinCss = Core2.ResourceKeys.EntryPrefix();
            if (!isMobiCss)
                weiXinCss += Core2.ResourceKeys.EntryOptionalPart();

            if (!keepTag)
                weiXinCss += Core2.ResourceKeys.EntryOptionalPart();

            // The key is outputType, and the value is the built prefix, the entry separator, then
            // the four type strings combined by JoinNotEmpty with the JoinSeparator result.
            // Because AddExtraValue ignores keys already present, a second registration for the
            // same outputType is dropped.
            AddExtraValue(outputType, weiXinCss + Core2.ResourceKeys.EntrySeparator + ZmNameSpace.JoinNotEmpty(Core2.ResourceKeys.JoinSeparator(), weiXinCssType, wpfHtmlType, normType, outputType));
        }
        /// <summary>
        /// 添加附加值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        internal void AddExtraValue(string key, string value)
        {
            // The first value for a key wins, and later values are discarded silently. A null key
            // makes the Dictionary throw ArgumentNullException.
            if (!this.ExtraValues.ContainsKey(key))
            {
                this.ExtraValues.Add(key, value);
            }
        }
        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dataObject"></param>
        internal void SetTempData(string key, object dataObject)
        {
            // Overwrites an existing entry, the opposite of AddExtraValue, so the last writer wins
            // when several generated files share a key.
            if (this.TempGenData.ContainsKey(key))
            {
                this.TempGenData[key] = dataObject;
            }
            else
            {
                this.TempGenData.Add(key, dataObject);
            }
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        internal object GetTempData(string key)
        {
            // Returns null both for a missing key and for a key stored with a null value, so
            // callers cannot tell those two cases apart.
            if (this.TempGenData.ContainsKey(key))
            {
                return this.TempGenData[key];
            }
            return null;
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        internal T GetTempData<T>(string key) where T : class
        {
            if (this.TempGenData.ContainsKey(key))
            {
                object dataObject = this.TempGenData[key];
                // A stored null or an object of another type fails the is check and yields null
                // rather than throwing an InvalidCastException.
                if (dataObject is T)
                    return (T)dataObject;
            }
            return null;
        }
        #endregion
    }
    /// <summary>
    /// 界面上使用的类型代码生成器
    /// </summary>
    public class GenCodeUILanguageSet
    {
        #region 实体
        /// <summary>
        /// Has no Language property or Apply methods; the language for this platform comes from the
        /// static GenCodeLanguageSet.GetScriptLanguage.
        /// </summary>
        internal QuanoTec.Sys.Core.TransType TargetType { get; set; }
        internal ZmTemplate.TemplateEngine Template { get; set; }

        internal String CodeName { get; set; } 
        #endregion

    }
}
