/*
 * Rewrites the JSON settings file in the application directory in place. Every top-level property
 * is copied through unchanged except the one named by AppSettingsKey. That object has its string
 * values replaced from a dictionary, and any keys not found in it are appended. The root must be a
 * JSON object, since EnumerateObject throws on any other kind.
 */
using System.Collections.Generic;
using System.Text.Json;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Global;
using Core2;
using System.IO;

namespace QuanoTec.Util
{
    public class AppsettingsUtil
    {
        public static string AppsettingsPath
        {
            get { return Path.Combine(AppEnvironment.AppDomainPath, ResourceKeys.AppsettingsFile); }
        }
        /// <summary>
        /// Applies two fixed log-file settings through EditAppSettings.
        /// </summary>
        public static void Start()
        {
            Dictionary<string, string> appsettings = new Dictionary<string, string>(){
                {ResourceKeys.WriteLogFileKey,ResourceKeys.WriteLogFileValue},
                {ResourceKeys.WriteLogFileKeyOldKey,ResourceKeys.WriteLogFileValueOldKey}
            };
            EditAppSettings(appsettings);
        }
        /// <summary>
        /// Reads the whole file as UTF-8 and rebuilds it property by property in memory. It
        /// overwrites the file only after the new text is complete. The dictionary passed in is
        /// modified by the section edit.
        /// </summary>
        public static void EditAppSettings(Dictionary<string, string> appSettings)
        {
            string json = File.ReadAllText(AppsettingsPath, System.Text.Encoding.UTF8);
            var jsonDocument = JsonDocument.Parse(json);
            var rootElement = jsonDocument.RootElement;

            // 创建一个新的JSON文档
            using (var memoryStream = new MemoryStream())
            {
                var writer = new Utf8JsonWriter(memoryStream, GetWriterOptions());

                writer.WriteStartObject();

                foreach (var property in rootElement.EnumerateObject())
                {
                    if (property.Name == ResourceKeys.AppSettingsKey)
                    {
                        var newPropertyValue = EditAppSettingsJson(property.Value, appSettings);
                        writer.WritePropertyName(property.Name);
                        // The section is inserted as already-serialized JSON text, not rewritten
                        // token by token.
                        writer.WriteRawValue(newPropertyValue);
                    }
                    else
                    {
                        string propertyValue = EditAppSettingsJson(property.Value);
                        writer.WritePropertyName(property.Name);
                        writer.WriteRawValue(propertyValue);
                    }
                }

                writer.WriteEndObject();
                // The writer buffers its output, so it is flushed before the stream's bytes are
                // read.
                writer.Flush();

                // 将内存流的内容转换为字符串并覆盖原来的文件
                string result = System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
                File.WriteAllText(AppsettingsPath, result, System.Text.Encoding.UTF8);
            }
        }
        /// <summary>
        /// Every existing value is read with GetString, so a non-string value in the section throws
        /// InvalidOperationException. Matched keys are removed from appSettings, so the second loop
        /// only appends new ones. For example, section {"A":"1"} with {A:"2", B:"3"} gives
        /// {"A":"2","B":"3"}, and the caller's dictionary is left holding only B.
        /// </summary>
        private static string EditAppSettingsJson(JsonElement element, Dictionary<string, string> appSettings)
        {
            using (var memoryStream = new MemoryStream())
            {
                var writer = new Utf8JsonWriter(memoryStream, GetWriterOptions());
                writer.WriteStartObject();

                foreach (var property in element.EnumerateObject())
                {
                    // 修改指定属性值
                    string newValue = property.Value.GetString();
                    if (appSettings.ContainsKey(property.Name))
                    {
                        newValue = appSettings[property.Name];
                        appSettings.Remove(property.Name);
                    }
                    writer.WritePropertyName(property.Name);
                    writer.WriteStringValue(newValue);
                }
                foreach (var key in appSettings.Keys)
                {
                    writer.WritePropertyName(key);
                    writer.WriteStringValue(appSettings[key]);
                }
                writer.WriteEndObject();
                writer.Flush();
                return System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }
        /// <summary>
        /// Writes indented output, and relaxed escaping leaves characters such as non-ASCII text
        /// unescaped.
        /// </summary>
        public static JsonWriterOptions GetWriterOptions()
        {
            var options = new JsonWriterOptions
            {
                Indented = true,
                Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            };
            return options;
        }
        /// <summary>
        /// Re-serializes an element unchanged with the same writer options, so every copied section
        /// gets the same formatting.
        /// </summary>
        private static string EditAppSettingsJson(JsonElement element)
        {
            using (var memoryStream = new MemoryStream())
            {
                var writer = new Utf8JsonWriter(memoryStream, GetWriterOptions());
                element.WriteTo(writer);
                writer.Flush();
                return System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// Records key only when the new value differs from the original. Dictionary.Add throws if
        /// key is already present.
        /// </summary>
        public static void SaveSettingIfNotEqual(Dictionary<string, string> savedData, string key, string saveVal, string orgVal)
        {
            if (saveVal != orgVal)
            {
                savedData.Add(key, saveVal);
            }
        }
    }
}
