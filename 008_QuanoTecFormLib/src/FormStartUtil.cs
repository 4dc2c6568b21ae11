/*
 * Validation helpers for form input: each check that reports shows a CPF message box prefixed with
 * the field label txt and returns false on failure, true otherwise.
 */
namespace QuanoTec.FormLib
{
    using System;
    using CPF.Drawing;
    internal class FormStartUtil
    {
        /// <summary>
        /// Null or empty val passes only when notnull is false; otherwise the length may not exceed
        /// l, so l=10 rejects an 11-character value.
        /// </summary>
        internal static bool checkdataString(string val,string txt,int l,bool notnull = true)
        {
            if (string.IsNullOrEmpty(val))
            {
                if (notnull)
                {
                    CPF.Controls.MessageBox.Show(txt + "不能为空！");
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (val.Length>l)
                {
                    CPF.Controls.MessageBox.Show(txt + "输入字符串过长！");
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Empty input passes only when notnull is false; other text must parse with int.TryParse,
        /// so "12" passes while "1.5" or "abc" shows the integer message.
        /// </summary>
        internal static bool checkdataInt(string val, string txt, bool notnull = true)
        {
            if (string.IsNullOrEmpty(val))
            {
                if (notnull)
                {
                    CPF.Controls.MessageBox.Show(txt + "不能为空！");
                    return false;
                }
                return true;
            }
                
            int n = 0;
            if (!int.TryParse(val, out n))
            {
                CPF.Controls.MessageBox.Show(txt + "需要输入整数！");
                return false;
            }

            if (n % 1 != 0)
            {
                CPF.Controls.MessageBox.Show(txt + "需要输入整数！");
                return false;
            }
            if (n < int.MinValue || n > int.MaxValue)
            {
                CPF.Controls.MessageBox.Show(txt + "超出数字范围！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Needs at least one character, each an ASCII digit, ASCII letter, underscore or CJK
        /// ideograph in U+4E00–U+9FA5, so an empty string fails.
        /// </summary>
        internal static bool checkLetterAndChinese(string val)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(val, @"^[0-9a-zA-Z\u4e00-\u9fa5_]+$");
        }

        internal static bool checkOnlyEnLetters(string val)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(val, @"^[a-zA-Z]+$");
        }
        /// <summary>
        /// Only lowercase ASCII a–z, at least one character.
        /// </summary>
        internal static bool checkOnlyLow(string val)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(val, @"^[a-z]+$");
        }

        internal static bool checkOnlyLowAndShow(string val,string txt)
        {
            if (!checkOnlyLow(val))
            {
                CPF.Controls.MessageBox.Show(txt+"只能包含小写字母");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Always returns false, so a caller can show and fail in one statement.
        /// </summary>
        internal static bool ErrorMsg(string msg)
        {
            CPF.Controls.MessageBox.Show(msg);
            return false;
        }

        /// <summary>
        /// False on the first character found in Path.GetInvalidPathChars.
        /// </summary>
        public static bool IsPathValid(string path)
        {
            foreach (char s in System.IO.Path.GetInvalidPathChars())
            {
                if (path.Contains(s.ToString()))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
