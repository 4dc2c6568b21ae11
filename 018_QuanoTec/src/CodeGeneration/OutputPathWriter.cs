/*
 * Chooses where a sheet generator writes its output, names its engine after the page definition's
 * target, and passes raw text straight through to the shared writer.
 */
namespace CodeGeneration
{
    using QuanoTec.Sys.GenCode;
    using QuanoTec.Util.Com;
    using QuanoTec.ZmTemplate;
    using System.IO;
    using Core2;
    using DataAccess2;

    internal class OutputPathWriter : SheetCodeGenerator
    {
        internal override string GetOutputFolder()
        {
            // CodeSmith3, NetMvc and JFMaker templates root the path at the template output
            // folder, and every other engine uses the base folder; all three branches append the
            // same auul subfolder.
            if (LanguageSet().Template == TemplateEngine.CodeSmith3 || LanguageSet().Template == TemplateEngine.NetMvc)
            {
                return Path.Combine(GetTemplateOutputFolder(), ResourceKeys.auul());
            }
            else if (LanguageSet().Template == TemplateEngine.JFMaker)
            {
                return Path.Combine(GetTemplateOutputFolder(), ResourceKeys.auul());
            }
            else
            {
                return Path.Combine(base.GetOutputFolder(), ResourceKeys.auul());
            }
        }

        internal override string GetEngineName()
        {
            return PageDefinition().TargetName();
        }

        internal void WriteText(string c)
        {
            Writer().WriteString(c);
        }
    }
}
