/*
 * Provides getter and setter pairs over DateTime in which the month is zero-based (January is 0)
 * and the day of the week runs from Sunday as 0. Because DateTime is immutable, every setter
 * returns a new value. The setters rebuild it through setTimeField or setDateField, which keep the
 * input's Kind. Parsing and formatting with a format string first pass the format through
 * convertPhpFormatToCsharp.
 */
using System;
using System.Globalization;
using Core2;

namespace com.jalvanix.ixritec.appcom.common.framework;

public class DateTimeUtil
{
    public static DateTime now()
    {
        return DateTime.Now;
    }

    public static DateTime utcNow()
    {
        return DateTime.UtcNow;
    }

    public static int getHours(DateTime date)
    {
        return date.Hour;
    }


    public static string toString(DateTime date)
    {
        return date.ToString(ResourceKeys.ajzq());
    }

    public static string toDateString(DateTime date)
    {
        return date.ToString(ResourceKeys.ajzx());
    }


    public static string toTimeString(DateTime date)
    {
        return date.ToString(ResourceKeys.aknx());
    }


    /// <summary>
    /// DateTimeOffset uses a zero offset for Utc values and the local offset otherwise. For
    /// example, 1970-01-01 00:00 with Kind Utc gives 0.
    /// </summary>
    public static long getTime(DateTime date)
    {
        return new DateTimeOffset(date).ToUnixTimeMilliseconds();
    }


    public static int getFullYear(DateTime date)
    {
        return date.Year;
    }

    /// <summary>
    /// The month is shifted to zero-based, so March gives 2. setMonth and setDateField expect the
    /// same range.
    /// </summary>
    public static int getMonth(DateTime date)
    {
        return date.Month - 1;
    }


    public static int getDate(DateTime date)
    {
        return date.Day;
    }


    /// <summary>
    /// The DayOfWeek cast gives Sunday as 0 through Saturday as 6.
    /// </summary>
    public static int getDay(DateTime date)
    {
        return (int)date.DayOfWeek;
    }


    public static int getMinutes(DateTime date)
    {
        return date.Minute;
    }


    public static int getSeconds(DateTime date)
    {
        return date.Second;
    }


    public static int getMilliseconds(DateTime date)
    {
        return date.Millisecond;
    }


    /// <summary>
    /// The result comes from unixTime alone. It is counted in milliseconds from the UTC epoch and
    /// then converted to local time, so its Kind is Local. For example, 0 gives midnight 1970-01-01
    /// UTC in local time.
    /// </summary>
    public static DateTime setTime(DateTime date, long unixTime)
    {
        var reulst = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        reulst = reulst.AddMilliseconds(unixTime);
        reulst = reulst.ToLocalTime();
        return reulst;
    }


    public static DateTime setMilliseconds(DateTime date, int ms)
    {
        return setTimeField(date, date.Hour, date.Minute, date.Second, ms);
    }


    public static DateTime setSeconds(DateTime date, int sec)
    {
        return setTimeField(date, date.Hour, date.Minute, sec, date.Millisecond);
    }


    public static DateTime setMinutes(DateTime date, int min)
    {
        return setTimeField(date, date.Hour, min, date.Second, date.Millisecond);
    }


    public static DateTime setHours(DateTime date, int hour)
    {
        return setTimeField(date, hour, date.Minute, date.Second, date.Millisecond);
    }


    /// <summary>
    /// The DateTime constructor throws ArgumentOutOfRangeException for an hour outside 0–23, a
    /// minute or second outside 0–59, or milliseconds outside 0–999. Nothing rolls over.
    /// </summary>
    public static DateTime setTimeField(DateTime date, int hour, int min, int sec, int ms)
    {
        return new DateTime(date.Year, date.Month, date.Day, hour, min, sec, ms, date.Kind);
    }


    /// <summary>
    /// Unlike setTimeField, this adds each nonzero offset in turn, so values carry over. For
    /// example, 23:30 with min 45 gives 00:15 on the next day, and negative values subtract.
    /// </summary>
    public static DateTime addTimeField(DateTime date, int hour, int min, int sec, int ms)
    {
        var result = date;
        if (hour != 0)
        {
            result = result.AddHours(hour);
        }

        if (min != 0)
        {
            result = result.AddMinutes(min);
        }

        if (sec != 0)
        {
            result = result.AddSeconds(sec);
        }

        if (ms != 0)
        {
            result = result.AddMilliseconds(ms);
        }

        return result;
    }


    /// <summary>
    /// The month is passed as Month - 1 because setDateField adds 1 back. The day must exist in
    /// that month, so 31 in April throws.
    /// </summary>
    public static DateTime setDate(DateTime date, int day)
    {
        return setDateField(date, date.Year, date.Month - 1, day);
    }


    public static DateTime setMonth(DateTime date, int month)
    {
        return setDateField(date, date.Year, month, date.Day);
    }


    public static DateTime setFullYear(DateTime date, int year)
    {
        return setDateField(date, year, date.Month - 1, date.Day);
    }


    /// <summary>
    /// Adding 1 converts the zero-based month to the range 1–12 that DateTime expects. For example,
    /// 11 gives December.
    /// </summary>
    public static DateTime setDateField(DateTime date, int year, int month, int day)
    {
        return new DateTime(year, month + 1, day, date.Hour, date.Minute, date.Second, date.Millisecond, date.Kind);
    }


    /// <summary>
    /// Years, then months, then days are applied. AddMonths clamps the day to the month's end, so
    /// January 31 plus one month gives the last day of February.
    /// </summary>
    public static DateTime addDateField(DateTime date, int year, int month, int day)
    {
        var result = date;
        if (year != 0)
        {
            result = result.AddYears(year);
        }

        if (month != 0)
        {
            result = result.AddMonths(month);
        }

        if (day != 0)
        {
            result = result.AddDays(day);
        }

        return result;
    }


    /// <summary>
    /// DateTime.Parse reads the string using the current culture.
    /// </summary>
    public static DateTime parseFromString(string valStr)
    {
        return DateTime.Parse(valStr);
    }


    /// <summary>
    /// ParseExact uses the invariant culture and requires the whole string to match the converted
    /// format. Any mismatch throws FormatException.
    /// </summary>
    public static DateTime parseStringFormat(string valStr, string formatStr)
    {
        var usedFormat = convertPhpFormatToCsharp(formatStr);
        return DateTime.ParseExact(valStr, usedFormat, CultureInfo.InvariantCulture, DateTimeStyles.None);
    }

    /// <summary>
    /// Every occurrence of one ResourceKeys substring is replaced by another. The Contains check
    /// only skips Replace when that substring is absent.
    /// </summary>
    private static string convertPhpFormatToCsharp(string formatStr)
    {
        var result = formatStr;
        if (result.Contains(ResourceKeys.akny()))
        {
            result = result.Replace(ResourceKeys.akny(), ResourceKeys.aknz());
        }

        return result;
    }


    /// <summary>
    /// Unlike parseStringFormat, this formats with the current culture.
    /// </summary>
    public static string formatToString(DateTime date, string formatStr)
    {
        var usedFormat = convertPhpFormatToCsharp(formatStr);
        return date.ToString(usedFormat);
    }
}
