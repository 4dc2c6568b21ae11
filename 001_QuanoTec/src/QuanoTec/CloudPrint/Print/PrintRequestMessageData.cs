/*
 * Plain data shapes exchanged as JSON: WebSocket print requests and responses, print layout
 * configs and query results. PrintSettings also saves itself to, and loads itself from, a JSON
 * file beside the executable.
 */
namespace QuanoTec.CloudPrint.Print;

class PrintConfigData
{
    public string paperType { get; set; }

    public string paperOrientation { get; set; }

    public string title { get; set; }

    public string name { get; set; }
    public int width { get; set; }
    public int height { get; set; }
}
class CombinePrintConfigData
{
    public PrintConfigData printConfig { get; set; }

    public int pageIndex { get; set; }
}
/// <summary>
/// Deserialized from client text with the shared options, so JSON keys must match these lower-case
/// names exactly. The server uses type to choose between the query path and the print queue.
/// </summary>
public class PrintRequestMessageData
{
    public string type { get; set; }
    public string id { get; set; }

    public string tocken { get; set; }

    public string title { get; set; }

    public string data { get; set; }

    public string config { get; set; }

}
/// <summary>
/// The server sets id, type, status and msg; cid is not set there.
/// </summary>
public class PrintResponseMessageData
{
    public string type { get; set; }
    public string id { get; set; }

    public string cid { get; set; }

    public string status { get; set; }

    public string msg { get; set; }
}
public class PrintSettings
{
    /// <summary>
    /// The server builds its listener prefix from ListeningHost and ListeningPort.
    /// </summary>
    public string ListeningHost { get; set; }
    public int ListeningPort { get; set; }

    public string DefaultPrinter { get; set; }
    public string ConnectionTocken { get; set; }

    public void SaveSettingsConfig()
    {
        var settingPath = GetSettingsConfigPath();
        var configJsonStr = JsonHelper.ObjectToJson<PrintSettings>(this);
        // Replaces the whole file with indented JSON.
        File.WriteAllText(settingPath, configJsonStr, System.Text.Encoding.UTF8);
    }

    public static PrintSettings LoadSettingsConfig()
    {
        var settingsPath = GetSettingsConfigPath();
        if (File.Exists(settingsPath))
        {
            var configJsonStr = File.ReadAllText(settingsPath, System.Text.Encoding.UTF8);
            return JsonHelper.JsonToObject<PrintSettings>(configJsonStr);
        }
        // With no file, the defaults are null strings and port 0.
        return new PrintSettings();
    }

    public static string GetSettingsConfigPath()
    {
        // Resolved against the application base directory, not the current working directory.
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "appCloudPrintSettings.json");
    }
}


public class QueryMsgData
{
    public string msgs { get; set; }

    public string errors { get; set; }
}
