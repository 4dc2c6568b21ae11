/*
 * Emits the extra call for a table definition, with the body and the defaults left to the base
 * class. WriteExtra picks a call template from GetSource and GetKey, then passes GetNote and
 * GetFooter to it as arguments.
 */
using QuanoTec.Sys.GenCode;
using Nodes;
using AndroidWriting;
using DataAccess2;
using App.Export;
using Core2;
using TableDefinition = AndroidWriting.TableDefinition;

namespace App.Caching
{
    internal class KeywordWriter : TableDefinition
    {
        internal override void GenerateBody(LanguageWriter cw, ItemCatalog catalog, WriteOptions options)
        {
            base.GenerateBody(cw, catalog, options);
        }

        internal override void WriteExtra(LanguageWriter cw, ItemCatalog catalog, WriteOptions options)
        {
            // Starts from the default template and swaps it when the source matches one of two
            // keys, with the first match winning. It then prefixes the result when the key
            // matches, so the prefix can combine with any of the three templates.
            string template = ResourceKeys.aydo();
            string source = GetSource();
            if (source == ResourceKeys.ahwg())
            {
                template = ResourceKeys.axxf();
            }
            else if (source == ResourceKeys.ahwb())
            {
                template = ResourceKeys.axxe();
            }
            if (GetKey() == ResourceKeys.bcvh())
            {
                template = ResourceKeys.bume() + template;
            }
            cw.WriteCallArguments(template, new ParamInfo[] { new ParamInfo(GetNote(), true), new ParamInfo(GetFooter()) }, true);
        }

        internal override string Kind
        {
            get { return ResourceKeys.bcwm(); }
        }

        internal override void ApplyDefaults(TypeRegistry registry)
        {
            base.ApplyDefaults(registry);
        }

        public KeywordWriter()
        {
        }
    }
}
