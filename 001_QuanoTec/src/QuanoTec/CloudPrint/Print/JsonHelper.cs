/*
 * Wraps System.Text.Json with one set of options for both directions. Output is indented, Basic
 * Latin and CJK ideographs are left unescaped, and DateTime is written as "yyyy-MM-dd HH:mm:ss"
 * and read back with DateTime.Parse.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;

namespace QuanoTec.CloudPrint.Print;

class JsonHelper
{
    /// <summary>
    /// Round-trips one task, then a two-item list, through JSON; the results are not checked.
    /// </summary>
    public static void Test()
    {
        PrintTask task = new PrintTask();
        task.taskId = "ssfsf";
        task.dateTime = DateTime.Now;
        task.printType = PrintTaskType.ConfigPrint;
        task.printParams = "dfdfd";
        PrintTask retTask = JsonToObject<PrintTask>(ObjectToJson<PrintTask>(task));
        JsonToObject<List<PrintTask>>(ObjectToJson<List<PrintTask>>(new List<PrintTask>() { task, retTask }));
        var a = retTask.taskId;
    }

    public static string ObjectToJson<T>(T t)
    {
        return JsonSerializer.Serialize(t, GetSerializerOption());
    }

    /// <summary>
    /// Builds new options on every call; property names keep their declared case and are matched
    /// case-sensitively.
    /// </summary>
    public static JsonSerializerOptions GetSerializerOption()
    {
        var options = new JsonSerializerOptions();
        options.MaxDepth = 1024;
        options.Encoder = JavaScriptEncoder.Create(UnicodeRanges.BasicLatin, UnicodeRanges.CjkUnifiedIdeographs);
        options.WriteIndented = true;    // 序列化是否增加回车和空格符

        options.Converters.Add(new DateTimeConverterUsingDateTimeParse());
        return options;
    }


    public static T JsonToObject<T>(string strJson)
    {
        return JsonSerializer.Deserialize<T>(strJson, GetSerializerOption());
    }
}
class DateTimeConverterUsingDateTimeParse : JsonConverter<DateTime>
{

    public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // Parsing uses the current culture; a value with no offset comes back with
        // DateTimeKind.Unspecified.
        return DateTime.Parse(reader.GetString()!);
    }

    public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
    {
        // Only whole seconds are written, so fractions of a second are lost on a round trip.
        writer.WriteStringValue(value.ToString("yyyy-MM-dd HH:mm:ss"));
    }
}
