/*
 * Converts DateTime values to and from JSON strings. Writing emits a fixed year-month-day
 * hour:minute:second text with no fractional seconds or offset, and reading accepts whatever
 * DateTime.Parse accepts.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Storage
{
    internal class DateTimeJsonConverter : JsonConverter<DateTime>
    {
        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            return DateTime.Parse(reader.GetString());
        }

        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
        {
            // A value of 2:05:09 PM on the first of March of some year is written as that year
            // followed by -03-01 14:05:09. Milliseconds and DateTimeKind are dropped.
            writer.WriteStringValue(value.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
}
