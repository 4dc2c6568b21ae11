/*
 * Read interface over keyed data: typed getters, nullable variants, nested IGetData values and
 * lists, key listing, a count and JSON output.
 */
using System;
using System.Collections.Generic;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    public interface IGetData
    {
        string GetStringValue(string key);
        int GetIntValue(string key);
        long GetBigIntValue(string key);
        DateTime GetDateTimeValue(string key);
        float  GetFloatValue(string key);
        double GetDoubleValue(string key);
        decimal GetDecimalValue(string key);
        bool  GetBoolValue(string key);

        /// <summary>
        /// The nullable variants let an implementation return null for a missing value. What the
        /// plain getters return in that case is up to the implementation.
        /// </summary>
        int? GetNullableIntValue(string key);
        long? GetNullableLongValue(string key);
        DateTime? GetNullableDateTimeValue(string key);
        float? GetNullableFloatValue(string key);
        double? GetNullableDoubleValue(string key);
        decimal? GetNullableDecimalValue(string key);
        bool? GetNullableBooleanValue(string key);
        string GetNullableStringValue(string key);
        string ToJsonString();
        int GetCount();
        ZmStringList GetKeyList();
        List<IGetData> GetIGetDataListValue(string key);
        IGetData GetIGetDataValue(string key);

        /// <summary>
        /// These type checks let a caller pick the matching getter before reading a key.
        /// </summary>
        bool IsIGetDataValue(string key);
        bool IsIGetDataListValue(string key);

        bool IsStringValue(string key);
        bool ContainsKey(string key);
    }
}
