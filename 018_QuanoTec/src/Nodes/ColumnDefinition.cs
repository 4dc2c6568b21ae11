/*
 * Models a column with identifier, parent, alias, kind and suffix strings plus a ColumnType
 * config, all kept in one data record. It can write a qualified-call declaration for itself
 * through a LanguageWriter. It can also add a text entry to a list of lines, using a prefix looked
 * up by its parent.
 */
using System.Collections.Generic;
using App.Export;
using Core2;
using Nodes;
using QuanoTec.Sys.GenCode;
using DataAccess2;

namespace Nodes
{
    internal class ColumnDefinition
      : ModelBase2
    {
        private string identifier;

        private string parent;

        private string alias;

        private string kind;

        private string suffix;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetIdentifier() => identifier;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetIdentifier(string  value) => identifier = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetParent() => parent;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetParent(string  value) => parent = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetAlias() => alias;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetAlias(string  value) => alias = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetKind() => kind;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetKind(string  value) => kind = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetSuffix() => suffix;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetSuffix(string  value) => suffix = value;

        internal override void ReadFields(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.ReadFields(data);
            SetIdentifier(data.GetStringValue(ResourceKeys.ajdy()));
            SetParent(data.GetStringValue(ResourceKeys.akeq()));
            SetAlias(data.GetStringValue(ResourceKeys.bobs()));
            SetKind(data.GetStringValue(ResourceKeys.bobt()));
            SetSuffix(data.GetStringValue(ResourceKeys.aizf()));
            // Each read replaces the config with a new ColumnType, which then loads itself from
            // the same record as the column's own keys.
            config=new ColumnType();
            config.ReadFields(data);
        }

        /// <summary>
        /// Writes the column fields and the config before calling the base, which is the reverse of
        /// ReadFields, where the base is called first.
        /// </summary>
        internal override void WriteFields(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            data.SetValue(ResourceKeys.bobt(), GetKind());
            data.SetValue(ResourceKeys.aizf(), GetSuffix());
            data.SetValue(ResourceKeys.ajdy(), GetIdentifier());
            data.SetValue(ResourceKeys.akeq(), GetParent());
            data.SetValue(ResourceKeys.bobs(), GetAlias());
            config.WriteFields(data);
            base.WriteFields(data);
        }

        internal void WriteDeclaration(LanguageWriter writer, string target, ItemCatalog catalog, WriteOptions options)
        {
            writer.WriteLine();
            // Passes three parameters: the identifier and a fixed resource key, both with the flag
            // set, and the suffix without it.
            writer.WriteQualifiedCall(ResourceKeys.ajbf(),
                        new ParamInfo[] { new ParamInfo(GetIdentifier(), true)
                        ,new ParamInfo(ResourceKeys.akie(), true)
                        ,new ParamInfo(GetSuffix()) }, target, true);
        }

        /// <summary>
        /// Builds one line from a prefix, the identifier, a separator and the suffix, and adds it
        /// to lines without changing prefixes. Dictionary.ContainsKey throws ArgumentNullException
        /// if the parent is null.
        /// </summary>
        internal void AppendEntry(System.Collections.Generic.Dictionary<string, string> prefixes, System.Collections.Generic.List<string> lines)
        {
            string prefix = ResourceKeys.ahpr();
            // A parent missing from prefixes keeps the default prefix. A parent found there uses
            // its mapped text followed by a joining fragment: a parent mapped to T gives T, the
            // fragment, then the identifier.
            if (prefixes.ContainsKey(GetParent()))
            {
                prefix = prefixes[GetParent()] + ResourceKeys.aige();
            }
            string line = prefix + GetIdentifier();
            line += ResourceKeys.ahyg();
            string quote = ResourceKeys.ahpr();
            // String-like config types wrap the suffix in a quote fragment, and other types use
            // the default fragment.
            if (config.IsStringLike())
            {
                quote = ResourceKeys.aiyr();
            }
            // For this kind the suffix is also wrapped in two fixed fragments, inside the quotes.
            if (GetKind() == ResourceKeys.ajup())
            {
                line = line + quote + ResourceKeys.bobu() + GetSuffix()+ResourceKeys.bobv() + quote;
            }
            else
            {
                line = line + quote + GetSuffix() + quote;
            }
            lines.Add(line);
        }

        /// <summary>
        /// Starts as a new ColumnType, so WriteFields and AppendEntry have a config even before any
        /// read.
        /// </summary>
        public ColumnType config = new ColumnType();
    }
}
