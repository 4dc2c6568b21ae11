using System.Text.RegularExpressions;

namespace com.jalvanix.ixritec.appcom.common.util
{
    /// <summary>
    /// 校验工具类: character checks for names, ids and search text. "Normal" characters are ASCII
    /// letters, digits, '_' and '-'; Chinese means the CJK range \u4e00-\u9fa5.
    /// </summary>
    public class ValidUtil
    {
        private static readonly Regex ChineseChar = new Regex(@"[\u4e00-\u9fa5]");
        private static readonly Regex ChineseCommon = new Regex(@"^[\u4e00-\u9fa5A-Za-z0-9_\-\s]+$");
        private static readonly Regex ChineseOrNumberOrWord = new Regex(@"^[\u4e00-\u9fa5A-Za-z0-9_]+$");
        private static readonly Regex PureLetter = new Regex(@"^[A-Za-z]+$");
        private static readonly Regex NormalChar = new Regex(@"^[A-Za-z0-9_\-]*$");
        private static readonly Regex NormalCharOrComma = new Regex(@"^[A-Za-z0-9_\-,]*$");
        private static readonly Regex NormalCharOrVertical = new Regex(@"^[A-Za-z0-9_\-|]*$");
        private static readonly Regex Number = new Regex(@"^[-+]?\d+(\.\d+)?$");

        /// <summary>Whether the text holds any Chinese character.</summary>
        public static bool IsChinese(string str)
        {
            return !string.IsNullOrEmpty(str) && ChineseChar.IsMatch(str);
        }

        /// <summary>Chinese, letters, digits, '_', '-' and spaces only; empty text fails.</summary>
        public static bool IsChineseCommon(string str)
        {
            return !string.IsNullOrEmpty(str) && ChineseCommon.IsMatch(str);
        }

        public static bool IsNullOrChineseCommon(string str)
        {
            return string.IsNullOrEmpty(str) || ChineseCommon.IsMatch(str);
        }

        /// <summary>Chinese, letters, digits and '_' only; empty text fails.</summary>
        public static bool IsChineseOrNumberOrWord(string str)
        {
            return !string.IsNullOrEmpty(str) && ChineseOrNumberOrWord.IsMatch(str);
        }

        /// <summary>Whether a non-empty text holds a character other than Chinese, letters, digits and '_'.</summary>
        public static bool IsSpecialChar(string str)
        {
            return !string.IsNullOrEmpty(str) && !ChineseOrNumberOrWord.IsMatch(str);
        }

        public static bool IsPureLetter(string str)
        {
            return !string.IsNullOrEmpty(str) && PureLetter.IsMatch(str);
        }

        /// <summary>Letters, digits, '_' and '-' only (empty or null passes: it holds nothing abnormal).</summary>
        public static bool isNormalChar(string str)
        {
            return string.IsNullOrEmpty(str) || NormalChar.IsMatch(str);
        }

        public static bool isNormalCharOrComma(string str)
        {
            return string.IsNullOrEmpty(str) || NormalCharOrComma.IsMatch(str);
        }

        public static bool isNormalCharOrVertical(string str)
        {
            return string.IsNullOrEmpty(str) || NormalCharOrVertical.IsMatch(str);
        }

        public static bool isNumber(string str)
        {
            return !string.IsNullOrEmpty(str) && Number.IsMatch(str);
        }
    }
}
