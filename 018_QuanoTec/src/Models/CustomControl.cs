/*
 * A design model with a path and a list of key/value items, whose output depends on the writer
 * that hosts it. Under a FitHtmlGenerator, the primary kind writes itself as one text line built
 * from the path and the items. The secondary kind instead uses the last path segment as its tag
 * name, registers that segment, and emits the items as attributes. Under any other writer it uses
 * a single fixed class and writes a marker string with the path and the serialized items before
 * the base output. KeyValueItem persists each pair under two keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuanoTec.Sys.GenCode;
using QuanoTec.Design;
using QuanoTec.Sys;
using Newtonsoft.Json.Linq;
using App.Codegen;
using Core;
using Core2;
using Case = QuanoTec.Design.BaseDesignModel;
namespace Models
{
    internal class CustomControl : BaseDesignModel
    {
        internal int Order2;
        internal string Path = ResourceKeys.ahpr();
        internal List<KeyValueItem> Items2 = new List<KeyValueItem>();
        internal CustomControl() : base()
        {
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.cusControl);
        }
        internal override void SaveBindingsJson(JObject c, PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);
            JsonHelper2.AddString(e, Path, c, ResourceKeys.akei());
            JsonHelper2.AddList(e, Items2, c, ResourceKeys.bpeu());
        }
        internal override void LoadBindingsJson(JObject c, PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);
            Path = JsonHelper2.GetString(e, c, ResourceKeys.akei());
            Items2 = JsonHelper2.GetAttrList<KeyValueItem>(e, c, ResourceKeys.bpeu());
        }
        internal bool IsHostedInPage()
        {
            return GetWriter() is FitHtmlGenerator;
        }
        internal override string GetTagName()
        {
            // The segment is used as the tag only under a FitHtmlGenerator, for the secondary
            // kind, and when it is non-empty; every other case uses the base tag.
            if (IsHostedInPage() && IsKindSecondary())
            {
                var i = GetLastPathSegment();
                if (!string.IsNullOrEmpty(i))
                {
                    return i;
                }
            }
            return base.GetTagName();
        }
        internal override void OnRenderAfter(HtmlPageWriter c)
        {
            base.OnRenderAfter(c);
            if (IsHostedInPage() && IsKindSecondary())
            {
                // Each item is written as its key, a type separator and its value wrapped in
                // ResourceKeys.aiww(), with ResourceKeys.aiym() written before and after.
                foreach (var i in Items2)
                {
                    c.CurrentWriter().WriteString(ResourceKeys.aiym());
                    c.CurrentWriter().WriteString(i.Key);
                    c.CurrentWriter().WriteTypeSeparator();
                    c.CurrentWriter().WriteString(ResourceKeys.aiww() + i.Value + ResourceKeys.aiww());
                    c.CurrentWriter().WriteString(ResourceKeys.aiym());
                }
            }
        }
        internal override void RenderTo(HtmlPageWriter c)
        {
            var b = this;
            var i = c.CurrentWriter();
            if (c is FitHtmlGenerator)
            {
                if (IsKindPrimary())
                {
                    // Storing the writer lets IsHostedInPage, which checks GetWriter(), see the
                    // FitHtmlGenerator in later steps.
                    SetWriter(c);
                    i.WriteLine();
                    i.WriteString(ResourceKeys.bpev() + b.Path + ResourceKeys.bpew());
                    foreach (var n in b.Items2)
                    {
                        // Each item is appended as prefix, key, separator and value, with nothing
                        // between items beyond these keys.
                        i.WriteString(ResourceKeys.awkp() + n.Key + ResourceKeys.avaw() + n.Value);
                    }

                    i.WriteString(ResourceKeys.aixb());
                    i.WriteLine();
                }
                else
                {
                    var j = GetLastPathSegment();
                    // When Path has no separator, the segment equals Path and nothing is
                    // registered.
                    if (!string.IsNullOrEmpty(j) && j != Path)
                    {
                        c.AddTextOutput(j, Path);
                    }

                    base.RenderTo(c);
                }
            }
            else
            {
                base.RenderTo(c);
            }
        }
        private string GetLastPathSegment()
        {
            if (string.IsNullOrEmpty(Path))
            {
                return null;
            }

            if (Path.Contains(ResourceKeys.ajsh()))
            {
                // The path is split on '/' and scanned from the end, so "a/b/" splits into "a",
                // "b" and "" and yields "b".
                var b = Path.Split('/');
                for (var i = b.Length - 1; i >= 0; i--)
                {
                    if (!string.IsNullOrEmpty(b[i]))
                    {
                        return b[i];
                    }
                }

                // A path made only of separators yields null, the same as an empty path.
                return null;
            }

            return Path;
        }
        internal override List<string> GetClassList()
        {
            // Only when hosted does the control keep the base classes; otherwise it has exactly
            // one fixed class.
            if (IsHostedInPage())
            {
                return base.GetClassList();
            }

            return new List<string>()
            {
                ResourceKeys.bpex()
            };
        }
        internal override void OnRenderBefore(HtmlPageWriter c)
        {
            if (IsHostedInPage())
            {
                base.OnRenderBefore(c);
                return;
            }

            var b = this;
            var i = c.CurrentWriter();
            // The marker begins with a fixed prefix, and the path and items are appended only when
            // present, each after its own key.
            var j = ResourceKeys.avzh();
            if (!string.IsNullOrEmpty(b.Path))
                j += ResourceKeys.bpey() + b.Path;
            if (b.Items2 != null && b.Items2.Count > 0)
                j += ResourceKeys.bacw() + JsonHelper2.SerializeList(null, b.Items2);
            i.WriteString(j);
            base.OnRenderBefore(c);
        }
        internal void AddItem(string c, string e)
        {
            // No duplicate check is made, so a repeated key is stored and written once per item.
            Items2.Add(new KeyValueItem()
            {
                Key = c,
                Value = e
            });
        }
    }
}

namespace App.Codegen
{
    /// <summary>
    /// A key/value pair persisted as two strings, both starting as ResourceKeys.ahpr() and saved
    /// after the base attribute state.
    /// </summary>
    internal class KeyValueItem : QuanoTec.Design.BaseAttr
    {
        internal string Key = ResourceKeys.ahpr();
        internal string Value = ResourceKeys.ahpr();
        internal override void SaveBindingsJson(JObject c, PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);
            JsonHelper2.AddString(e, Key, c, ResourceKeys.bjuj());
            JsonHelper2.AddString(e, Value, c, ResourceKeys.bjuk());
        }
        internal override void LoadBindingsJson(JObject c, PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);
            Key = JsonHelper2.GetString(e, c, ResourceKeys.bjuj());
            Value = JsonHelper2.GetString(e, c, ResourceKeys.bjuk());
        }
    }
}
