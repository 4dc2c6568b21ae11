using System;
using System.Diagnostics;
using System.Globalization;
using com.jalvanix.ixritec.appcom.common.framework;

namespace com.jalvanix.ixritec.appcom.common.util
{
    /// <summary>
    /// 通用工具类: value conversion, date bounds, unix time (milliseconds, as DateTimeUtil) and
    /// process running. Null, DBNull and empty text convert to 0 (or null for the nullable forms).
    /// </summary>
    public partial class ZmUtil
    {
        private static bool IsEmpty(object val)
        {
            return val == null || val is DBNull || (val is string s && s.Trim().Length == 0);
        }

        public static string toString(object val)
        {
            return val == null || val is DBNull ? null : Convert.ToString(val, CultureInfo.InvariantCulture);
        }

        public static int toInt(object val)
        {
            return IsEmpty(val) ? 0 : val is bool b ? (b ? 1 : 0) : Convert.ToInt32(Convert.ToDecimal(val, CultureInfo.InvariantCulture));
        }

        public static long toLong(object val)
        {
            return IsEmpty(val) ? 0L : val is bool b ? (b ? 1L : 0L) : Convert.ToInt64(Convert.ToDecimal(val, CultureInfo.InvariantCulture));
        }

        public static float toFloat(object val)
        {
            return IsEmpty(val) ? 0f : Convert.ToSingle(val, CultureInfo.InvariantCulture);
        }

        public static double toDouble(object val)
        {
            return IsEmpty(val) ? 0d : Convert.ToDouble(val, CultureInfo.InvariantCulture);
        }

        public static decimal toDecimal(object val)
        {
            return IsEmpty(val) ? 0m : Convert.ToDecimal(val, CultureInfo.InvariantCulture);
        }

        public static int? toNullableInt(object val)
        {
            return IsEmpty(val) ? null : toInt(val);
        }

        public static long? toNullableLong(object val)
        {
            return IsEmpty(val) ? null : toLong(val);
        }

        public static float? toNullableFloat(object val)
        {
            return IsEmpty(val) ? null : toFloat(val);
        }

        public static double? toNullableDouble(object val)
        {
            return IsEmpty(val) ? null : toDouble(val);
        }

        public static decimal? toNullableDecimal(object val)
        {
            return IsEmpty(val) ? null : toDecimal(val);
        }

        /// <summary>
        /// Fixed-point text with the given number of decimals; a negative precision keeps the value as it is.
        /// </summary>
        public static string numberFormat(object val, int precision)
        {
            if (IsEmpty(val))
            {
                return string.Empty;
            }
            if (precision < 0)
            {
                return Convert.ToString(val, CultureInfo.InvariantCulture);
            }
            return Math.Round(toDecimal(val), precision, MidpointRounding.AwayFromZero).ToString("F" + precision, CultureInfo.InvariantCulture);
        }

        /// <summary>Ordinal compare; null sorts first.</summary>
        public static int compareTo(string left, string right)
        {
            return Math.Sign(string.CompareOrdinal(left, right));
        }

        public static int compareTo(decimal? left, decimal? right)
        {
            return Nullable.Compare(left, right);
        }

        public static int compareTo(long? left, long? right)
        {
            return Nullable.Compare(left, right);
        }

        public static DateTime dateNow()
        {
            return DateTime.Now;
        }

        public static DateTime dateDayBegin(DateTime date)
        {
            return date.Date;
        }

        public static DateTime dateDayEnd(DateTime date)
        {
            return date.Date.AddDays(1).AddMilliseconds(-1);
        }

        public static DateTime dateMonthBegin(DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1, 0, 0, 0, date.Kind);
        }

        public static DateTime dateMonthEnd(DateTime date)
        {
            return dateMonthBegin(date).AddMonths(1).AddMilliseconds(-1);
        }

        public static DateTime dateYearBegin(DateTime date)
        {
            return new DateTime(date.Year, 1, 1, 0, 0, 0, date.Kind);
        }

        public static DateTime dateYearEnd(DateTime date)
        {
            return dateYearBegin(date).AddYears(1).AddMilliseconds(-1);
        }

        public static DateTime dateAddDay(DateTime date, int days)
        {
            return date.AddDays(days);
        }

        public static DateTime dateAddMonth(DateTime date, int months)
        {
            return date.AddMonths(months);
        }

        public static DateTime dateAddYear(DateTime date, int years)
        {
            return date.AddYears(years);
        }

        public static string dateFormatDate(DateTime date)
        {
            return DateTimeUtil.toDateString(date);
        }

        public static string dateFormatDateTime(DateTime date)
        {
            return DateTimeUtil.toString(date);
        }

        /// <summary>A DateTime field as date-time text; null gives empty text, other values their own text.</summary>
        public static string FieldDateToString(object val)
        {
            if (IsEmpty(val))
            {
                return string.Empty;
            }
            return val is DateTime d ? DateTimeUtil.toString(d) : Convert.ToString(val, CultureInfo.InvariantCulture);
        }

        public static long getNowUnixTimeStamp()
        {
            return DateTimeUtil.getTime(DateTime.Now);
        }

        public static long toUnixTimeByDateTime(DateTime date)
        {
            return DateTimeUtil.getTime(date);
        }

        public static DateTime toDateTimeByUnix(long unixTime)
        {
            return DateTimeUtil.setTime(DateTime.Now, unixTime);
        }

        public static string getExceptionType(Exception ex)
        {
            return ex == null ? string.Empty : ex.GetType().Name;
        }

        public static QuanoTec.Sys.Formula.ZmModelList<T> newModelList<T>()
        {
            return new QuanoTec.Sys.Formula.ZmModelList<T>();
        }

        /// <summary>
        /// The query parameters of a URL, one key a parameter (URL-decoded).
        /// </summary>
        public static ZmHash ParseUrl(string url)
        {
            ZmHash hash = new ZmHash();
            if (string.IsNullOrEmpty(url))
            {
                return hash;
            }
            int q = url.IndexOf('?');
            string query = q >= 0 ? url.Substring(q + 1) : url;
            int h = query.IndexOf('#');
            if (h >= 0)
            {
                query = query.Substring(0, h);
            }
            foreach (string pair in query.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int e = pair.IndexOf('=');
                string key = Uri.UnescapeDataString((e >= 0 ? pair.Substring(0, e) : pair).Replace('+', ' '));
                string value = e >= 0 ? Uri.UnescapeDataString(pair.Substring(e + 1).Replace('+', ' ')) : string.Empty;
                hash.SetValue(key, value);
            }
            return hash;
        }

        /// <summary>
        /// Runs a program, adds each line it writes (output, then errors) to the list and returns
        /// its exit code.
        /// </summary>
        public static int execProcess(string fileName, string arguments, ZmStringList outLines)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName.Trim('"'), arguments ?? string.Empty)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (outLines != null)
                {
                    outLines.AddRange((output + "\n" + error).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
                }
                return process.ExitCode;
            }
        }
    }
}
