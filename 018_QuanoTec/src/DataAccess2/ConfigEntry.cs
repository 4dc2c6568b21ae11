/*
 * Holds a code, label, caption and tooltip behind get/set methods, and builds a dictionary of such
 * entries keyed by code. BuildLookup creates the dictionary and calls AddEntry once for each entry
 * it wants. AddEntry fills a new instance through its setters and then adds it under the code it
 * just stored. Only one default entry, built from ResourceKeys values, is added at present.
 */
using System.Collections.Generic;
using Core2;

namespace DataAccess2
{
    internal class ConfigEntry
    {
        string code;
        string label;
        string caption;
        string tooltip;

        internal string GetCode()
        {
            return code;
        }

        internal void SetCode(string value)
        {
            code = value;
        }

        internal string GetLabel()
        {
            return label;
        }

        internal void SetLabel(string value)
        {
            label = value;
        }

        internal string GetCaption()
        {
            return caption;
        }

        internal void SetCaption(string value)
        {
            caption = value;
        }

        internal string GetTooltip()
        {
            return tooltip;
        }

        internal void SetTooltip(string value)
        {
            tooltip = value;
        }

        internal ConfigEntry()
        {
        }

        /// <summary>
        /// Each call builds and returns a new dictionary, so callers do not share entries between
        /// lookups.
        /// </summary>
        internal static Dictionary<string, ConfigEntry> BuildLookup()
        {
            Dictionary<string, ConfigEntry> result = new Dictionary<string, ConfigEntry>();
            AddEntry(result, ResourceKeys.DefaultEntryCode, ResourceKeys.DefaultEntryLabel(), ResourceKeys.DefaultEntryCaption, ResourceKeys.DefaultEntryTooltip);
            return result;
        }

        /// <summary>
        /// The key is read back through GetCode after the setters run. Dictionary.Add needs that
        /// code to be non-null and not yet present: a null code throws ArgumentNullException and a
        /// repeated one throws ArgumentException.
        /// </summary>
        static void AddEntry(Dictionary<string, ConfigEntry> lookup, string code, string label, string caption, string tooltip)
        {
            ConfigEntry entry = new ConfigEntry();
            entry.SetCode(code);
            entry.SetLabel(label);
            entry.SetCaption(caption);
            entry.SetTooltip(tooltip);
            lookup.Add(entry.GetCode(), entry);
        }
    }
}
