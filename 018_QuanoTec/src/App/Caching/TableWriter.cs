/*
 * Generates the call for a table block. WriteExtra builds the clause from the inherited Fields,
 * with Note mapped to the ahpr alias, and writes one method call whose name and arguments depend
 * on Header and Key. It uses the Header that WriteHeader stored during the inherited GenerateBody.
 */
using System.Collections.Generic;
using QuanoTec.Sys;
namespace App.Caching
{
    #pragma warning disable 219
    internal class TableWriter : AndroidWriting.TableDefinition
    {


        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
        }
        internal override void WriteExtra(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            System.Collections.Generic.Dictionary<string, string> aliases = new System.Collections.Generic.Dictionary<string, string>();
            // Dictionary.Add throws on a null key, so Note must be set before this point.
            aliases.Add(this.GetNote(), Core2.ResourceKeys.ahpr());

            string clause = this.BuildClause(writer, catalog, options, aliases);

            string methodName = Core2.ResourceKeys.bxxd();
            System.Collections.Generic.List<DataAccess2.ParamInfo> parameters = new System.Collections.Generic.List<DataAccess2.ParamInfo>();
            parameters.Add(new DataAccess2.ParamInfo(this.GetNote(), true));
            parameters.Add(new DataAccess2.ParamInfo(clause,true));
            // A non-empty Header switches the call to bxxi and adds Header as a third argument.
            if (!string.IsNullOrEmpty(this.GetHeader()))
            {
                methodName = Core2.ResourceKeys.bxxi();
                parameters.Add(new DataAccess2.ParamInfo(this.GetHeader()));
            }

            // When Key equals bcvh, bume is prefixed to whichever method name was chosen, so both
            // bume+bxxd and bume+bxxi are possible.
            if (this.GetKey() == Core2.ResourceKeys.bcvh())
            {
                methodName = Core2.ResourceKeys.bume() + methodName;
            }

            writer.WriteCallArguments(methodName, parameters.ToArray(), true);
        }

        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.bcwo();
        }
        }

        internal override void ApplyDefaults(App.Export.TypeRegistry registry)
        {
            base.ApplyDefaults(registry);
        }
    }
}
