/*
 * A field whose content is either a preset default string or a list of key/value entries.
 * WriteContent writes the default alone when it is non-empty. Otherwise it writes an opening
 * string, then each entry as value then key with both escaped and joined by a separator, then a
 * closing string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Flow;

namespace Nodes
{
    class DictionaryField : App.Export.FieldEntry
    {
        public System.Collections.Generic.Dictionary<string, string> Entries = new Dictionary<string, string>();
        public string DefaultValue = Core2.ResourceKeys.ahpr();

        public DictionaryField(string c, string e)
            : base(c, e)
        {
        }
        /// <summary>
        /// A null dictionary is allowed; WriteContent then writes only the opening and closing
        /// strings.
        /// </summary>
        public DictionaryField(string c, string e, System.Collections.Generic.Dictionary<string, string> i)
            : base(c, e)
        {
            Entries = i;
        }
        public DictionaryField(string c, string e, string i)
            : base(c, e)
        {
            Entries = new Dictionary<string, string>();
            DefaultValue = i;
        }

        public override string Kind() { return Core2.ResourceKeys.boam(); }
        internal override void WriteContent(QuanoTec.Sys.GenCode.LanguageWriter c, App.Export.Declaration e, App.Export.GenerationContext i)
        {
            if (!string.IsNullOrEmpty(DefaultValue))
            {
                c.WriteString(DefaultValue);
                return;
            }
            c.WriteString(Core2.ResourceKeys.ajzs());
            if (Entries != null && Entries.Keys.Count() > 0)
            {
                List<string> nestScore = new List<string>();
                foreach (string sql in Entries.Keys)
                {
                    // The entry's value is written before its key, and entries follow the
                    // dictionary's enumeration order.
                    nestScore.Add(Core2.ResourceKeys.boan() + Escape(Entries[sql]) + Core2.ResourceKeys.azcv() + Escape(sql) + Core2.ResourceKeys.axcd());
                }
                c.WriteString(string.Join(Core2.ResourceKeys.boao(), nestScore));
            }
            c.WriteString(Core2.ResourceKeys.apxo());
        }

        /// <summary>
        /// Null or empty input gives a fixed resource string. Otherwise every occurrence of one
        /// quote string is replaced with the other, the same pair FieldEntry and Declaration use
        /// for wrapping.
        /// </summary>
        private string Escape(string c)
        {
            if (string.IsNullOrEmpty(c))
            {
                return Core2.ResourceKeys.ahpr();
            }
            if (c.Contains(Core2.ResourceKeys.aiww()))
            {
                return c.Replace(Core2.ResourceKeys.aiww(), Core2.ResourceKeys.aiyr());
            }
            return c;
        }
    }
}
