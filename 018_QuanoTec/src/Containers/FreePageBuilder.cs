/*
 * Generates the page for a free page definition: the page's stored body text is preprocessed for
 * the script language, may have page data extracted or a Vue server template rendered, and is
 * written as the template body. FreeType drives most other choices. At 0 or below, the base
 * footer, output folder, save and writing hooks run. Above 0, a footer is written only for NetMvc,
 * and saving and the output folder depend on Vue server mode and the target type.
 */
using System.Collections.Generic;
using System.IO;
using ActionRoutes;
using App.Localization;
using Core;
using Core2;
using PageGeneration;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using QuanoTec.ZmTemplate;

namespace Containers
{
    internal class FreePageBuilder : PageWriterBase
    {
        internal SysFreePage GetFreePage => PageDefinition().FreePage();

        internal override PathSpaceTypeEnum PathSpaceType() => PageDefinition().FreeController().PathSpaceType;

        protected override RootScrollerType RootScroller() => GetFreePage.RootScrollerMode;

        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            // The file name is set after base initialization, and the body is written immediately
            // afterwards.
            SetFileBaseName(GetFreePage.Name);
            WriteFreePage();
        }

        private void WriteFreePage()
        {
            string body = GetFreePage.PageGroupName;
            body = PreCompiler.Preprocess(body, ScriptLanguage());
            // Page data is extracted only when FreeType is exactly 0, whereas the other checks
            // treat any value below 1 as the plain case; extraction can rewrite body through the
            // ref parameter.
            if (GetFreePage.FreeType == 0)
            {
                ExtractPageData(ref body);
            }
            if (IsVueServer)
            {
                body = RenderTemplate(body, GetFreePage.GetPageControls());
            }
            WriteTemplateBody(body);
        }

        internal override List<TemplateValues> GetTemplateParams() => GetFreePage.GetPageControls();

        internal override void WriteTemplateFooter(UiTransWriter writer)
        {
            if (GetFreePage.FreeType < 1)
            {
                base.WriteTemplateFooter(writer);
                return;
            }
            // For FreeType 1 or more, a footer is written only under the NetMvc engine: bejm(),
            // the page's template parameters, then axvw(), with line breaks between them; other
            // engines get no footer.
            if (ResolveTemplateEngine == TemplateEngine.NetMvc)
            {
                writer.WriteLine();
                writer.WriteString(ResourceKeys.bejm());
                WriteTemplateParams(writer, GetFreePage.GetPageControls());
                writer.WriteLine();
                writer.WriteString(ResourceKeys.axvw());
                writer.WriteLine();
            }
        }

        internal override string DefaultSuffix() => GetFreePage.ViewCode;

        internal override void AddFileEntry(TemplateCodeWriter output, string name, string path, string content)
        {
            if (IsSubsetEnabled())
            {
                // With subsets enabled the entry is written as a statement instead of going
                // through the base file entry, and the path argument comes third here.
                output.WriteStatement(name, content, path);
                return;
            }
            base.AddFileEntry(output, name, path, content);
        }

        internal override string CurrentItemKey() => GetFreePage.Name;

        internal bool HasFreeType => GetFreePage.FreeType > 0;

        internal bool IsVueServer => GetFreePage.ViewCodeType == ViewCodeTypeEnum.VueServer;

        internal override string GetOutputFolder()
            {
                if (GetFreePage.FreeType > 0)
                {
                    // FreeType above 0 uses the fixed auoz() path under CodeName, unless the page is
                    // Vue server and either ttc() holds or the target is WinVue or MobiVue.
                    if (!IsVueServer || !LanguageSet().IsWebBased && LanguageSet().TargetType != TransType.WinVue && LanguageSet().TargetType != TransType.MobiVue)
                    {
                        // For example, FreeType 2 and not Vue server gives CodeName combined with
                        // auoz(), while FreeType 2 with Vue server on a web-based language set
                        // falls through to the base folder.
                        return Path.Combine(LanguageSet().CodeName, ResourceKeys.auoz());
                    }
                }
                return base.GetOutputFolder();
            }

        internal override void SaveFile()
        {
            // Pages with FreeType 0 or below always save; others save only when the page is Vue
            // server or the language set is not web based, and the target is neither WinVue nor
            // MobiVue. For example, FreeType 1, web based and not Vue server saves nothing.
            if (GetFreePage.FreeType <= 0 || (IsVueServer || !LanguageSet().IsWebBased) && (LanguageSet().TargetType != TransType.WinVue && LanguageSet().TargetType != TransType.MobiVue))
            {
                base.SaveFile();
            }
        }

        internal override void OnWriting(UiTransWriter writer)
        {
            if (GetFreePage.FreeType < 1)
            {
                base.OnWriting(writer);
            }
        }
    }
}
