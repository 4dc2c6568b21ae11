/*
 * Turns loosely typed values, such as database cells that may hold DBNull, into typed results. It
 * also converts text between half-width and full-width forms and spells decimal amounts as
 * capital-numeral RMB strings. Most converters first pass the input through ToObject, so DBNull
 * and null are handled alike. An input already of the target type is returned as is; anything else
 * is formatted with Convert.ToString and parsed with the target type's TryParse. A failed parse
 * ends in a fixed fallback per return type: zero, false, '\0', an empty array, or null for the
 * nullable and object variants.
 */
using System;
using System.Linq;
using System.Text;

namespace QuanoTec.Util.Com
{
    public class DataConvert
    {
        /// <summary>
        /// Bool inputs return as they are. One-character text among Y, y, T, t and 1 gives true,
        /// and other text goes to bool.TryParse, so "True" and "false" parse in any case. "N", "0",
        /// "yes", null and DBNull all end as false.
        /// </summary>
        public static bool ToBoolean(object data)
        {
            if (data is bool)
            {
                return (bool)data;
            }

            object dtData = ToObject(data);
            bool flag = false;
            if (dtData != null)
            {
                bool result;
                string str = Convert.ToString(dtData);

                if (string.IsNullOrEmpty(str)) return flag;

                if (str.Length == 1 && "YyTt1".IndexOf(str[0]) > -1)
                    return true;

                if (bool.TryParse(str, out result))
                    return result;
            }

            return flag;
        }
        /// <summary>
        /// The value is cast straight to byte[], so null or DBNull give an empty array, but any
        /// other type throws InvalidCastException.
        /// </summary>
        public static byte[] ToBytes(object data)
        {
            object dtData = ToObject(data);
            if (dtData == null)
            {
                return new byte[0];
            }

            return (byte[])dtData;
        }
        public static char ToChar(bool data)
        {
            char result = '0';
            if (data)
            {
                result = '1';
            }

            return result;
        }
        /// <summary>
        /// Char.TryParse accepts only text of exactly one character, so "ab" or "" yields '\0'.
        /// </summary>
        public static char ToChar(object data)
        {
            if (data is char)
            {
                return (char)data;
            }

            char result;
            object dtData = ToObject(data);
            if (dtData != null && Char.TryParse(Convert.ToString(dtData), out result))
            {
                return result;
            }

            return '\0';
        }
        /// <summary>
        /// DateTime.TryParse reads the text with the current culture's formats; unparsable text,
        /// null and DBNull give null.
        /// </summary>
        public static DateTime? ToDateTime(object data)
        {
            if (data is DateTime)
            {
                return (DateTime)data;
            }

            DateTime result;
            object dtData = ToObject(data);
            if (dtData != null && DateTime.TryParse(Convert.ToString(dtData), out result))
            {
                return result;
            }

            return null;
        }
        /// <summary>
        /// Parses like ToDateTime but returns a boxed DateTime, or a null reference rather than
        /// DBNull on failure.
        /// </summary>
        public static object ToDateTimeObject(object data)
        {
            if (data is DateTime)
            {
                return (DateTime)data;
            }

            DateTime result;
            object dtData = ToObject(data);
            if (dtData != null && DateTime.TryParse(Convert.ToString(dtData), out result))
            {
                return result;
            }

            return null;
        }
        /// <summary>
        /// A space becomes the ideographic space U+3000, and every other char below 127 is shifted
        /// up by 65248, so 'A' (65) becomes 65313, the full-width A. Chars from 127 up are copied
        /// unchanged, and null or empty input returns an empty string. ToSBCode applies the reverse
        /// mapping.
        /// </summary>
        public static string ToDBCode(string str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return String.Empty;
            }

            StringBuilder retVal = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == ' ')
                {
                    retVal.Append('　');
                }
                else if (str[i] < 127)
                {
                    retVal.Append((char)(str[i] + 65248));
                }
                else
                {
                    retVal.Append(str[i]);
                }
            }

            return retVal.ToString();
        }
        /// <summary>
        /// Decimal.TryParse follows the current culture's separators; failure, null and DBNull all
        /// give 0, while ToDecimalNull and ToDecimalObject give null instead.
        /// </summary>
        public static decimal ToDecimal(object data)
        {
            if (data is decimal)
            {
                return (decimal)data;
            }

            decimal result;
            object dtData = ToObject(data);
            if (dtData != null && Decimal.TryParse(Convert.ToString(dtData), out result))
            {
                return result;
            }

            return decimal.Zero;
        }
        public static decimal? ToDecimalNull(object data)
        {
            if (data is decimal)
            {
                return (decimal)data;
            }

            decimal result;
            object dtData = ToObject(data);
            if (dtData != null && Decimal.TryParse(Convert.ToString(dtData), out result))
            {
                return result;
            }

            return null;
        }
        public static object ToDecimalObject(object data)
        {
            if (data is decimal)
            {
                return (decimal)data;
            }

            decimal result;
            object dtData = ToObject(data);
            if (dtData != null && Decimal.TryParse(Convert.ToString(dtData), out result))
            {
                return result;
            }

            return null;
        }
        public static double ToDouble(object data)
        {
            if (data is double)
            {
                return (double)data;
            }

            double result;
            object dtData = ToObject(data);
            if (dtData != null && Double.TryParse(Convert.ToString(dtData), out result))
            {
                return result;
            }

            return 0.0;
        }
        /// <summary>
        /// 转为 Int32。同 ToInt32
        /// </summary>
        public static int ToInt(object data)
        {
            return ToInt32(data);
        }
        /// <summary>
        /// 转为Int32。如果失败，则为0
        /// </summary>
        public static int ToInt32(object data)
        {
            if (data is int)
            {
                return (int)data;
            }
            else if (data is bool)
            {
                return ((bool)data) ? 1 : 0;
            }

            int intDt;
            double doubleDt;

            object dtData = ToObject(data);
            if (dtData != null)
            {
                string dt = Convert.ToString(dtData);

                // The double parse gates everything: text that is not numeric at all returns 0
                // without trying Int32.
                bool blDouble = Double.TryParse(dt, out doubleDt);
                if (blDouble)
                {
                    bool blInt = Int32.TryParse(dt, out intDt);
                    if (blInt)
                    {
                        return intDt;
                    }
                    else
                    {
                        // Text that is numeric but not a plain Int32, like "3.9" or "-3.9", is
                        // truncated toward zero to 3 or -3.
                        return (int)Math.Truncate(doubleDt);
                    }
                }
            }

            return 0;
        }
        /// <summary>
        /// 转为Int64。如果失败，则为0
        /// </summary>
        public static long ToInt64(object data)
        {
            // Uses the same two-step parse as ToInt32, widened to long, but has no bool shortcut.
            // A bool formats as "True" or "False", fails the double parse and gives 0.
            if (data is long)
            {
                return (long)data;
            }

            long longDt;
            double doubleDt;

            object dtData = ToObject(data);
            if (dtData != null)
            {
                string dt = Convert.ToString(dtData);

                bool blDouble = Double.TryParse(dt, out doubleDt);
                if (blDouble)
                {
                    bool blLong = Int64.TryParse(dt, out longDt);
                    if (blLong)
                    {
                        return longDt;
                    }
                    else
                    {
                        return (long)Math.Truncate(doubleDt);
                    }
                }
            }

            return 0;
        }
        /// <summary>
        /// Parses as ToInt32 does but returns null when the value is missing or not numeric; with
        /// no bool shortcut, a bool input also ends as null.
        /// </summary>
        public static int? ToInt32Null(object data)
        {
            if (data is int)
            {
                return (int)data;
            }

            int intDt;
            double doubleDt;

            object dtData = ToObject(data);
            if (dtData != null)
            {
                string dt = Convert.ToString(dtData);

                bool blDouble = Double.TryParse(dt, out doubleDt);
                if (blDouble)
                {
                    bool blInt = Int32.TryParse(dt, out intDt);
                    if (blInt)
                    {
                        return intDt;
                    }
                    else
                    {
                        return (int)Math.Truncate(doubleDt);
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Same logic as ToInt64.
        /// </summary>
        public static long ToLong(object data)
        {
            if (data is long)
            {
                return (long)data;
            }

            long longDt;
            double doubleDt;

            object dtData = ToObject(data);
            if (dtData != null)
            {
                string dt = Convert.ToString(dtData);

                bool blDouble = double.TryParse(dt, out doubleDt);
                if (blDouble)
                {
                    bool blLong = long.TryParse(dt, out longDt);
                    if (blLong)
                    {
                        return longDt;
                    }
                    else
                    {
                        return (long)Math.Truncate(doubleDt);
                    }
                }
            }

            return 0;
        }
        /// <summary>
        /// Every ToObject-based converter calls this first: DBNull.Value becomes null, and any
        /// other value, null included, passes through unchanged.
        /// </summary>
        public static object ToObject(object obj)
        {
            if (obj == DBNull.Value) 
            {
                return null; 
            }
            else
            {
                return obj;
            }
        }
        /// <summary>
        /// Spells the absolute value of an amount in capital numerals after 人民币, using 億/萬 units
        /// when isTraditionalChinese is set, and prepends strStartMark. iPrecision is clamped to
        /// 0..3 and keeps that many of 角, 分, 厘. A zero amount returns 零元整 with neither prefix, and
        /// more digits than there are units returns a fixed error text.
        /// </summary>
        public static string ToRMB(decimal diData, int iPrecision = 2, string strStartMark = "", bool isTraditionalChinese = false)
        {
            string strNumberUnit = isTraditionalChinese ? "零壹贰叁肆伍陆柒捌玖" : "零壹贰叁肆伍陆柒捌玖";
            string strPostion = isTraditionalChinese ? "仟佰拾億仟佰拾萬仟佰拾元角分厘" : "仟佰拾亿仟佰拾万仟佰拾元角分厘";
            // Each '*' lines up with 亿, 万 or 元 in strPostion and marks the end of a four-digit
            // group; the loop only tests for '*'.
            string strFlag = "321*321*321*123";
            int iSrcPrecision = 3;
            if (iPrecision < 0)
                iPrecision = 0;
            else if (iPrecision > iSrcPrecision)
                iPrecision = iSrcPrecision;

            if (iPrecision < iSrcPrecision)
            {
                strPostion = strPostion.Substring(0, strPostion.Length - iSrcPrecision + iPrecision);
                strFlag = strFlag.Substring(0, strFlag.Length - iSrcPrecision + iPrecision);
            }

            decimal diAbsData = Math.Round(Math.Abs(diData), iPrecision);
            if (diAbsData == decimal.Zero) return "零元整";

            // Scaling by 10^precision gives one digit per unit, e.g. 12 at precision 2 becomes
            // "1200", matched against 拾元角分 after the cut below.
            string strData = Math.Round(diAbsData * (decimal)Math.Pow(10, iPrecision), 0).ToString();
            if (strData.Length > strPostion.Length) return "十足数字过大不能转换";

            if (strData.Length < strPostion.Length)
            {
                int iDiv = strPostion.Length - strData.Length;
                strPostion = strPostion.Substring(iDiv);
                strFlag = strFlag.Substring(iDiv);
            }

            // iLength counts the digits seen in the current group. iPosition counts the zeros
            // since that group's last nonzero digit. iTmp counts group units skipped because their
            // whole group was zero. Together they decide where a single 零 goes.
            int iLength, iPosition, iTmp;
            string strRMB;

            iLength = 0;
            iPosition = 0;
            iTmp = 0;
            strRMB = "人民币";
            for (int i = 0; i < strPostion.Length; i++)
            {
                string postion = strPostion[i].ToString();
                int iDigit = Convert.ToInt32(strData.Substring(i, 1));

                // At a group end, a zero digit writes the unit unless the whole group was zero,
                // but 元 is always written. A nonzero digit writes its numeral and unit, preceded
                // by 零 when a group was skipped or every earlier digit in this group was zero.
                if (strFlag[i] == '*')
                {
                    if (iDigit == 0)      // 零
                    {
                        if (iPosition != iLength || strPostion[i] == '元')
                            strRMB += strPostion[i].ToString();
                        else
                            iTmp++;
                    }
                    else      // 非零
                    {
                        if (iTmp > 0 || (iPosition > 0 && iLength == iPosition))
                            strRMB += "零";

                        strRMB += strNumberUnit[iDigit].ToString() + postion;
                        iTmp = 0;
                    }

                    iPosition = 0;
                    iLength = 0;
                }
                else
                {
                    iLength++;
                    if (iDigit == 0)     // 零
                    {
                        iPosition++;
                    }
                    else           // 非零
                    {
                        if (iPosition > 0 || iTmp > 0)   // 补前零
                        {
                            strRMB += "零";
                            iPosition = 0;
                            iTmp = 0;
                        }
                        strRMB += strNumberUnit[iDigit].ToString() + postion;
                    }
                }
            }

            // 整 is added only when the rounded amount's text has no point: 12 gives 人民币壹拾贰元整,
            // while 12.5, or 12.00m whose scale rounding keeps, gets none.
            if (diAbsData.ToString().IndexOf('.') == -1)
                strRMB += "整";

            if (!string.IsNullOrEmpty(strStartMark))
                strRMB = strStartMark + strRMB;

            return strRMB;
        }
        /// <summary>
        /// U+3000 (12288) becomes a space, and chars 65281 to 65374 move down by 65248 into ASCII
        /// 33 to 126, so 65313 turns back into 'A'. Everything else is copied.
        /// </summary>
        public static string ToSBCode(string str)
        {
            StringBuilder retVal = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == 12288)
                {
                    retVal.Append(' ');
                }
                else if (str[i] > 65280 && str[i] < 65375)
                {
                    retVal.Append((char)(str[i] - 65248));
                }
                else
                {
                    retVal.Append(str[i]);
                }
            }
            return retVal.ToString();
        }
        /// <summary>
        /// Null and DBNull both come back as an empty string, because Convert.ToString(object) maps
        /// null to String.Empty.
        /// </summary>
        public static string ToString(object data)
        {
            return Convert.ToString(ToObject(data));
        }
        /// <summary>
        /// ulong.TryParse is used directly, with no double step, so "3.5" or a negative number
        /// gives 0.
        /// </summary>
        public static ulong ToULong(object data)
        {
            if (data is ulong)
            {
                return (ulong)data;
            }

            ulong result;
            object dtData = ToObject(data);
            if (dtData != null && ulong.TryParse(Convert.ToString(dtData), out result))
            {
                return result;
            }

            return 0;
        }
    }
}
