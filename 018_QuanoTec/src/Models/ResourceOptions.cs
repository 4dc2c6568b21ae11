/*
 * Settings for a resource: a name, a URL, a title, a tooltip, an icon and an integer flag value,
 * read and written as JSON through the base attribute's hooks. AddSettings copies into a
 * dictionary one fixed entry plus each of the four text fields that is non-empty and differs from
 * ResourceKeys.ahpr(). HasItems reports whether Flags is positive.
 */
using System;
using System.Collections.Generic;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys;
using Newtonsoft.Json.Linq;
using Core;
using Core2;
namespace Models
{
    internal class ResourceOptions : Attributes.DefaultAttrB
    {
        internal int Flags = 0;
        internal string Name = ResourceKeys.bpfg();
        internal string Url = ResourceKeys.ahpr();
        internal string Title = ResourceKeys.ahpr();
        internal string Tooltip = ResourceKeys.ahpr();
        internal string Icon = ResourceKeys.ahpr();
        internal void AddSettings(Dictionary<string, string> c)
        {
            // Dictionary.Add throws on a duplicate key, so this fails on a dictionary that already
            // holds any of these keys, including a second call on the same dictionary.
            c.Add(ResourceKeys.aqfy(), ResourceKeys.awcj());
            if (HasValue(Url, ResourceKeys.ahpr()))
                c.Add(ResourceKeys.bpez(), Url);
            if (HasValue(Title, ResourceKeys.ahpr()))
                c.Add(ResourceKeys.bpfa(), Title);
            if (HasValue(Tooltip, ResourceKeys.ahpr()))
                c.Add(ResourceKeys.bpfb(), Tooltip);
            if (HasValue(Icon, ResourceKeys.ahpr()))
                c.Add(ResourceKeys.bpfc(), Icon);
        }
        internal bool HasValue(string c, string e)
        {
            // Null, empty, or equal to e all give false; for example, a title equal to
            // ResourceKeys.ahpr() is left out of the settings.
            return !string.IsNullOrEmpty(c) && c != e;
        }
        internal override void ReadFromJson(JObject c, PreCompileWrapper e)
        {
            base.ReadFromJson(c, e);
            Name = JsonHelper2.GetString(e, c, ResourceKeys.bpfd());
            Url = JsonHelper2.GetString(e, c, ResourceKeys.aqbn());
            Title = JsonHelper2.GetString(e, c, ResourceKeys.aqbp());
            Tooltip = JsonHelper2.GetString(e, c, ResourceKeys.bpfe());
            Icon = JsonHelper2.GetString(e, c, ResourceKeys.bpff());
            Flags = JsonHelper2.GetInt(e, c, ResourceKeys.awcj());
        }
        internal override void WriteToJson(JObject c, PreCompileWrapper e)
        {
            base.WriteToJson(c, e);
            JsonHelper2.AddString(e, Name, c, ResourceKeys.bpfd());
            JsonHelper2.AddString(e, Title, c, ResourceKeys.aqbp());
            JsonHelper2.AddString(e, Url, c, ResourceKeys.aqbn());
            JsonHelper2.AddString(e, Tooltip, c, ResourceKeys.bpfe());
            JsonHelper2.AddString(e, Icon, c, ResourceKeys.bpff());
            JsonHelper2.AddInt(e, Flags, c, ResourceKeys.awcj());
        }
        internal virtual bool HasItems()
        {
            // Zero and negative values both count as having no items.
            if (Flags > 0)
            {
                return true;
            }

            return false;
        }
    }
}
