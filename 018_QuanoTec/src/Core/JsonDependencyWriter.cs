/*
 * Edits a package manifest in JSON. One path removes listed dependency names from a dependency
 * object and writes the result to a second location; the other inserts new dependency entries as
 * text before a marker, in place. Removal goes through the System.Text.Json DOM and rewrites the
 * whole document indented. Addition splices text, so the rest of the file keeps its layout.
 */
using System;
using System.Text;
using QuanoTec.Design;
using System.IO;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using QuanoTec.Sys.Formula;


namespace Core
{
    internal class JsonDependencyWriter
    {
        #region npm依赖
        /// <summary>
        /// Joins c and e each with the same fileSec segments, so the file is read under c and
        /// written to the matching relative path under e.
        /// </summary>
        internal static void RemoveFromJsonFiles(string c, string e, Dictionary<string, ZmPluginDependence> i, Dictionary<string, string> l, params string[] fileSec)
        {
            List<string> cp = new List<string>() { e };
            cp.AddRange(fileSec);
            string tempPath = System.IO.Path.Combine(cp.ToArray());
            List<string> o = new List<string>() { c };
            o.AddRange(fileSec);
            string targetPath = System.IO.Path.Combine(o.ToArray());
            RemoveFromJsonFile(i, l, targetPath, tempPath);
        }

        private static void RemoveFromJsonFile(Dictionary<string, ZmPluginDependence> c, Dictionary<string, string> e, string i, string l)
        {
            // A missing source file produces no output file at all.
            if (!System.IO.File.Exists(i))
            {
                return;
            }
            string fileStr = File.ReadAllText(i, Encoding.UTF8);
            // With a null or empty dictionary the source text is written out unchanged. Keys are
            // matched against property names; dictionary values are not read.
            if (c != null && c.Count > 0)
            {
                JsonNode root = JsonNode.Parse(fileStr);
                JsonNode depNode = root[Core2.ResourceKeys.augv()];
                if (depNode != null)
                {
                    var depObj = depNode.AsObject();
                    foreach (string item in c.Keys)
                    {
                        if (depObj.ContainsKey(item))
                        {
                            depObj.Remove(item);
                        }
                    }
                    fileStr = root.ToJsonString(new JsonSerializerOptions() { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
                }
            }
            File.WriteAllText(l, fileStr, new UTF8Encoding(false));
        }

        /// <summary>
        /// Edits file e in place and returns early when the file is missing or the list is null or
        /// empty. Entries without a name or version, or whose name already appears under the
        /// dependency property, are skipped.
        /// </summary>
        internal static void AddJsonDependencies(List<ZmPluginDependence> c, string e)
        {
            if (!File.Exists(e))
                return;
            if (c == null || c.Count < 1)
                return;
            string fileStr = File.ReadAllText(e, Encoding.UTF8);
            JsonElement root = JsonDocument.Parse(fileStr).RootElement;
            JsonElement.ObjectEnumerator rootNames = root.EnumerateObject();
            List<string> existDependence = new List<string>();
            foreach (var item in rootNames)
            {
                if (item.Name == Core2.ResourceKeys.augv())
                {
                    JsonElement igValue = item.Value;
                    foreach (var igItem in igValue.EnumerateObject())
                    {
                        existDependence.Add(igItem.Name);
                    }
                }
            }

            List<string> addStrs = new List<string>();
            foreach (ZmPluginDependence item in c)
            {
                if (!existDependence.Contains(item.Name) && !string.IsNullOrEmpty(item.Name) && !string.IsNullOrEmpty(item.Version))
                {
                    string auth = Core2.ResourceKeys.aiww()
                    + item.Name + Core2.ResourceKeys.augw()
                    + item.Version + Core2.ResourceKeys.augx();
                    addStrs.Add(auth);
                }
            }
            if (addStrs.Count > 0)
            {
                string rStr = File.ReadAllText(e, Encoding.UTF8);
                int findI = rStr.IndexOf(Core2.ResourceKeys.augy());
                // If the marker is absent (-1) or sits at index 0, nothing is written.
                if (findI > 0)
                {
                    string insertStrs = string.Join(Core2.ResourceKeys.ahpr(), addStrs.ToArray());
                    string writeStr = rStr.Insert(findI, insertStrs);
                    File.WriteAllText(e, writeStr, new UTF8Encoding(false));
                }
            }
        }
        #endregion

    }
}
