using QuanoTec.Sys.Global;
using QuanoTec.Sys.Resources;

namespace QuanoTec.Util.Com
{
    /// <summary>
    /// 多语言文本
    /// </summary>
    public class LangUtil
    {
        /// <summary>
        /// 系统中文: the current culture's text for a Chinese source text (used as the lookup key);
        /// the source text itself when no translation is loaded.
        /// </summary>
        public static string SysCn(string text)
        {
            string translated = Lang.GetString(AppEnvironment.CultureTag, text);
            return string.IsNullOrEmpty(translated) ? text : translated;
        }
    }
}
