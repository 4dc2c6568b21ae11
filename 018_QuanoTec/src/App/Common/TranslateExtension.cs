using QuanoTec.Sys.Global;
using QuanoTec.Sys.Resources;

namespace App.Common
{
    /// <summary>
    /// 多语言文本：按当前语言查找键对应的文本，找不到时返回键本身。
    /// </summary>
    public static class TranslateExtension
    {
        public static string Translate(this string key)
        {
            string text = Lang.GetString(AppEnvironment.CultureTag, key);
            return string.IsNullOrEmpty(text) ? key : text;
        }
    }
}
