/*
 * Generates the source for one free page by overriding the hooks of a base page generator, filling
 * each hook with a script field read from the page model and converted for the target language.
 * InitializeWriter sets the file base name from the page name, may write a server page header, and
 * then either stops or writes the standard document. The output depends mostly on three things:
 * whether the page's view code type is VueServer, the language set's template engine and generate
 * type, and the page's FreeType, where values above zero mean component mode. The page is looked
 * up through Page() on every call, so this class caches no page state. The WeiXin helpers emit
 * paired switch blocks that link fixed page names to each other.
 */
using System.Collections.Generic;
using System.IO;
using App.Localization;
using Core2;
using Utilities;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using QuanoTec.ZmTemplate;
using DallaRen;

namespace PageGeneration
{
    internal class PageCodeGenerator : CodeGen.Pages.PageCodeGenerator
	{
        /// <summary>
        /// Writes the converted QueryConditions text, if it is not blank, followed by an aixa line.
        /// VueServer pages using the Vue engine or single-page generation then get Model-type
        /// parameter declarations. Non-component pages also get one extra line. The base output
        /// comes last.
        /// </summary>
        internal override void WriteExtraVariables(UiTransWriter c)
		{
            string text = this.ConvertClassScriptForLanguage(this.Page().QueryConditions);
            // The trimmed check skips whitespace-only text. For example, "  " passes the first
            // test but fails the second.
            if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(text.Trim()))
            {
                c.WriteStringLine(text);
                c.WriteStringLine(ResourceKeys.aixa());
            }
            if (this.IsVueServer() && (this.GetTemplateEngine() == TemplateEngine.Vue || this.GenerateType() == GenerateTypeEnum.SinglePage))
            {
                this.WriteParamDeclarations(c, this.Page().GetPageControls(), true);
                // FreeType < 1 marks a non-component page. Component pages get their parameter
                // handling in WriteTemplateStart and WriteStyleHook instead.
                if (this.Page().FreeType < 1)
                {
                    c.WriteStringLine(ResourceKeys.bsur());
                }
            }
            base.WriteExtraVariables(c);
        }

		/// <summary>
		/// Compares only the page's ViewCodeType. It does not look at the language set.
		/// </summary>
		internal bool IsVueServer()
		{
            return this.Page().ViewCodeType == ViewCodeTypeEnum.VueServer;
        }

		internal TemplateEngine GetTemplateEngine()
		{
            return this.LanguageSet().Template;
        }

		internal override PathSpaceTypeEnum PathSpaceType()
		{
            // Reads the path space from the page definition's controller rather than from the page
            // itself.
            return this.PageDefinition().FreeController().PathSpaceType;
        }

		/// <summary>
		/// The flag i selects which controls are used: true keeps Model-type entries, false keeps
		/// Param-type entries. The other type is skipped. Each kept entry writes one declaration
		/// line followed by an aixa line, in list order. An empty list writes nothing.
		/// </summary>
		internal virtual void WriteParamDeclarations(UiTransWriter c, List<TemplateValues> e, bool i)
		{
            foreach (TemplateValues item in e)
            {
                if ((item.ParamType == TemplateParamType.Model && i) || (item.ParamType == TemplateParamType.Param && !i))
                {
                    string text = ResourceKeys.akan();
                    string text2 = ResourceKeys.aipx();
                    string text3 = item.GetTemplateName();
                    // The three template names are compared with ordinal, case-sensitive string
                    // equality, and the first match wins. Any other name keeps the akan/aipx pair
                    // set above.
                    if (text3 == ResourceKeys.ajaw())
                    {
                        text = ResourceKeys.aizy();
                        text2 = ResourceKeys.ajab();
                    }
                    else if (text3 == ResourceKeys.ajbc())
                    {
                        text = ResourceKeys.aizz();
                        text2 = ResourceKeys.ajaf();
                    }
                    else if (text3 == ResourceKeys.ajad())
                    {
                        text = ResourceKeys.aizx();
                        text2 = ResourceKeys.aksw();
                    }
                    // A Model declaration uses only the first text. A Param declaration also
                    // includes the second text.
                    if (i)
                    {
                        c.WriteStringLine(item.Name + ResourceKeys.aiyi() + text);
                        c.WriteStringLine(ResourceKeys.aixa());
                    }
                    else
                    {
                        c.WriteStringLine(item.Name + ResourceKeys.bsus() + text2 + ResourceKeys.bnzw() + text + ResourceKeys.ahoy());
                        c.WriteStringLine(ResourceKeys.aixa());
                    }
                }
            }
        }

        /// <summary>
        /// Writes one line per Model-type control, with the control name used twice. Param-type
        /// controls never produce a line here.
        /// </summary>
        internal virtual void WriteParamAssignments(UiTransWriter c, List<TemplateValues> e)
        {
            foreach (TemplateValues item in e)
            {
                if (item.ParamType == TemplateParamType.Model)
                {
                    c.WriteStringLine(item.Name + ResourceKeys.bsut() + item.Name + ResourceKeys.aixa());
                }
            }
        }

		/// <summary>
		/// Unlike the hooks below, this one uses class-script conversion. The page field each hook
		/// reads does not follow the hook's name, for example ComputedScript reads PageHeader, so
		/// the mapping must be checked in code.
		/// </summary>
		internal override string ExtraCode()
		{
            return this.ConvertClassScriptForLanguage(this.Page().RemarkText);
        }

        internal override string WeexExtras()
        {
			return this.ConvertMethodScriptForLanguage(this.Page().PageScript);
        }

		internal override string ComputedScript()
        {
			return this.ConvertMethodScriptForLanguage(this.Page().PageHeader);
        }

		internal override string MethodsScript()
        {
			return this.ConvertMethodScriptForLanguage(this.Page().PageFooter);
        }

		internal override string ComponentBlock()
        {
			return this.ConvertMethodScriptForLanguage(this.Page().PageTitle2);
        }

		internal override string ComponentItems()
        {
			return this.ConvertMethodScriptForLanguage(this.Page().BindingName);
        }

		internal override string DirectiveItems()
        {
			return this.ConvertMethodScriptForLanguage(this.Page().PageStyle);
        }

		internal override string SearchInitScript()
        {
			return this.ConvertMethodScriptForLanguage(this.Page().GetImportTemplate());
        }

		internal override string FilterItems()
        {
			return this.ConvertMethodScriptForLanguage(this.Page().LayoutName);
        }

		/// <summary>
		/// Starts from the ahpr text and replaces it with the converted TemplatePath when that is
		/// not null or whitespace. VueServer component pages using the Vue engine or single-page
		/// generation get a block that ends in Model assignments appended. The result reaches
		/// WriteBodyCodeLegacy only when it is non-empty.
		/// </summary>
		internal override void WriteTemplateStart(UiTransWriter c)
		{
            string text = ResourceKeys.ahpr();
            string text2 = this.ConvertClassScriptForLanguage(this.Page().TemplatePath);
            if (!string.IsNullOrWhiteSpace(text2))
            {
                text = text2;
            }
            if (this.IsVueServer() && (this.GetTemplateEngine() == TemplateEngine.Vue || this.GenerateType() == GenerateTypeEnum.SinglePage) && this.Page().FreeType > 0)
            {
                // The block is built in a separate writer with the same language, so it can be
                // appended to text as a string instead of going straight to c.
                UiTransWriter uiTransWriter = new UiTransWriter(c.Language);
                // The first line depends on whether text already has content, so the appended
                // block is separated from any existing template.
                uiTransWriter.WriteStringLine((!string.IsNullOrEmpty(text)) ? ResourceKeys.aixa() : ResourceKeys.ahpr());
                uiTransWriter.WriteStringLine(ResourceKeys.bsuu());
                uiTransWriter.WriteStringLine(ResourceKeys.bsuv());
                this.WriteParamAssignments(uiTransWriter, this.Page().GetPageControls());
                uiTransWriter.WriteStringLine(ResourceKeys.bsuw());
                uiTransWriter.WriteStringLine(ResourceKeys.auia());
                uiTransWriter.WriteStringLine(ResourceKeys.ahoy());
                text += uiTransWriter.ToString();
            }
            if (!string.IsNullOrEmpty(text))
            {
                this.WriteBodyCodeLegacy(c, text);
            }
        }

		/// <summary>
		/// Mirrors WriteTemplateStart for TemplateName, with two differences. It uses
		/// IsNullOrEmpty, so whitespace-only TemplateName still replaces the default. Its branch
		/// needs the Vue engine, so single-page generation with another engine skips it.
		/// </summary>
		internal override void WriteStyleHook(UiTransWriter c)
		{
            string text = ResourceKeys.ahpr();
            string text2 = this.ConvertClassScriptForLanguage(this.Page().TemplateName);
            if (!string.IsNullOrEmpty(text2))
            {
                text = text2;
            }
            if (this.IsVueServer() && this.GetTemplateEngine() == TemplateEngine.Vue && this.Page().FreeType > 0)
            {
                UiTransWriter uiTransWriter = new UiTransWriter(c.Language);
                uiTransWriter.WriteStringLine((!string.IsNullOrEmpty(text)) ? ResourceKeys.aixa() : ResourceKeys.ahpr());
                // Passing false declares the Param-type controls here, while WriteExtraVariables
                // declares the Model-type ones.
                this.WriteParamDeclarations(uiTransWriter, this.Page().GetPageControls(), false);
                uiTransWriter.WriteStringLine(ResourceKeys.bsux());
                text += uiTransWriter.ToString();
            }
            if (!string.IsNullOrEmpty(text))
            {
                this.WriteStyleSection(c, text);
            }
        }

		/// <summary>
		/// The body is empty and the base is not called, so this class writes nothing at this hook.
		/// </summary>
		internal override void WriteEndBlock(UiTransWriter c)
		{
        }

		internal override void WriteCoreSections(UiTransWriter c)
		{
            // WeiXin switch code is written before the base core sections, so it appears ahead of
            // them in the output.
            this.WriteWeiXinPages(c);
            base.WriteCoreSections(c);
        }

		internal virtual void WriteWeiXinPages(UiTransWriter c)
		{
            // This requires FreeType to equal exactly 1, which is stricter than IsComponentMode's
            // > 0.
            if (this.ScriptLanguage() == LanguageType.WeiXinScript && this.Page().FreeType == 1)
            {
                string name = this.Page().Name;
                // Only the four named pages qualify, and they form two pairs (arpp↔arpe,
                // aqed↔arzl). Each page writes a switch to its partner. For example, a page named
                // arpp calls WritePageSwitch(c, arpe, bsva, aken).
                if (name == ResourceKeys.arpp() || name == ResourceKeys.arpe() || name == ResourceKeys.aqed() || name == ResourceKeys.arzl())
                {
                    c.WriteStringLine(ResourceKeys.aukw());
                    c.WriteStringLine(ResourceKeys.bsuy());
                    c.WriteStringLine(ResourceKeys.auky());
                    c.WriteStringLine(ResourceKeys.bsuz());
                    if (name == ResourceKeys.arpp())
                    {
                        this.WritePageSwitch(c, ResourceKeys.arpe(), ResourceKeys.bsva(), ResourceKeys.aken());
                    }
                    else if (name == ResourceKeys.arpe())
                    {
                        this.WritePageSwitch(c, ResourceKeys.arpp(), ResourceKeys.bsvb(), ResourceKeys.bjhs());
                    }
                    else if (name == ResourceKeys.aqed())
                    {
                        this.WritePageSwitch(c, ResourceKeys.arzl(), ResourceKeys.bsvc(), ResourceKeys.aken());
                    }
                    else if (name == ResourceKeys.arzl())
                    {
                        this.WritePageSwitch(c, ResourceKeys.aqed(), ResourceKeys.bsvd(), ResourceKeys.bjhs());
                    }
                    c.WriteStringLine(ResourceKeys.aujn());
                    c.WriteStringLine(ResourceKeys.aixa());
                }
            }
        }

		/// <summary>
		/// e is the partner page, i is the header key, and l is the key passed on to every handler.
		/// The method writes a header, then three handler blocks separated by aksf lines, each
		/// differing only in its final key (bsvh, bsvj, bsvl).
		/// </summary>
		private void WritePageSwitch(UiTransWriter c, string e, string i, string l)
		{
            c.WriteStringLine(ResourceKeys.ayyn() + i + ResourceKeys.bsve());
            c.WriteStringLine(ResourceKeys.bsvf() + l + ResourceKeys.apgm());
            c.WriteStringLine(ResourceKeys.bsvg());
            this.WritePageSwitchHandler(c, e, l, ResourceKeys.bsvh());
            c.WriteStringLine(ResourceKeys.aksf());
            c.WriteStringLine(ResourceKeys.bsvi());
            this.WritePageSwitchHandler(c, e, l, ResourceKeys.bsvj());
            c.WriteStringLine(ResourceKeys.aksf());
            c.WriteStringLine(ResourceKeys.bsvk());
            this.WritePageSwitchHandler(c, e, l, ResourceKeys.bsvl());
            c.WriteStringLine(ResourceKeys.ahoy());
            c.WriteStringLine(ResourceKeys.aujn());
        }

        private void WritePageSwitchHandler(UiTransWriter c, string e, string i, string l)
		{
            c.WriteStringLine(ResourceKeys.bpqx());
            c.WriteStringLine(ResourceKeys.bsvm() + e + ResourceKeys.aiym() + l + ResourceKeys.auit());
            c.WriteStringLine(ResourceKeys.bsvn());
            // Builds the identifier from the target name plus each key with its first letter
            // capitalised. With sample values e="list", i="next" and l="tap", str becomes
            // "listNextTap".
            string str = e + CaseConverter.UpperFirstLetter(i) + CaseConverter.UpperFirstLetter(l);
            c.WriteStringLine(ResourceKeys.aumx() + str + ResourceKeys.axdr());
            c.WriteStringLine(ResourceKeys.apzj() + str + ResourceKeys.bsvo());
            c.WriteStringLine(ResourceKeys.ahoy());
        }

        internal override void WriteTailSections(UiTransWriter c)
		{
			// The base tail sections come first. After them come, in this order, the
			// DataSourcePath script, the wrapped client JS methods, SortFields, the cut-in scripts
			// and the print sets.
			base.WriteTailSections(c);
            this.WriteClassScriptBlock(c, this.Page().DataSourcePath);
            this.WriteWrappedBlock(c, this.ProjectContext().BuildFunSourceText(this.Page().SerialNo, PackageSubFunType.ClientJsMethods, c.Language));
            this.WriteClassScriptBlock(c, this.Page().SortFields);
            this.WriteTextBlock(c, this.ProjectContext().BuildClientCutInScripts(this.Page().SerialNo));
            this.WritePrintSets(c, this.PageDefinition().PrintSets(), this.Page().Name + ResourceKeys.apvu());
        }

		internal override void WriteImportHook(UiTransWriter c)
		{
            // The DataSourceName script and the client on-load script are always written. The
            // block after them is conditional.
            this.WriteMethodScript(c, this.Page().DataSourceName);
            this.WriteRawScript(c, this.ProjectContext().BuildFunClientText(this.Page().SerialNo, PackageSubFunType.ClientOnLoadScript, c.Language));
            // Only non-component VueServer pages with at least one page control get this block. It
            // writes a dotted path built from the root namespace, category, page type name and
            // page name, followed by the Model assignments.
            if (this.IsVueServer() && (this.GetTemplateEngine() == TemplateEngine.Vue || this.GenerateType() == GenerateTypeEnum.SinglePage) && this.Page().FreeType < 1 && this.Page().GetPageControls().Count > 0)
            {
                c.WriteStringLine(ResourceKeys.bsvp());
                c.WriteStringLine(ResourceKeys.bsvq());
                string str = this.GetPageTypeName();
                if (this.PageDefinition().FreeController().PathSpaceType == PathSpaceTypeEnum.NoController)
                {
                    // Pages whose controller has the NoController path space use ahpr in place of
                    // the page type name in the path.
                    str = ResourceKeys.ahpr();
                }
                c.WriteStringLine(ResourceKeys.bsvr() + this.RootNamespaceName() + ResourceKeys.apns() + this.CategoryName() + ResourceKeys.apns() + str + ResourceKeys.apns() + this.Page().Name + ResourceKeys.bsvs());
                c.WriteStringLine(ResourceKeys.auhz());
                this.WriteParamAssignments(c, this.Page().GetPageControls());
                c.WriteStringLine(ResourceKeys.bsvt());
                c.WriteStringLine(ResourceKeys.auia());
                c.WriteStringLine(ResourceKeys.auia());
            }
        }

		/// <summary>
		/// For Weex or ReactNative targets, and only for the one page matched by name and
		/// controller path, the base map is copied and one extra entry is added. Its value is
		/// avdp's value with avdp replaced by bsvu. Add throws if the base map already has a bsvu
		/// key. Every other page gets the base map unchanged.
		/// </summary>
		protected override Dictionary<string, string> TranslationMap()
        {
            Dictionary<string, string> dictionary = base.TranslationMap();
            if ((this.LanguageSet().TargetType == TransType.Weex || this.LanguageSet().TargetType == TransType.ReactNative) && this.Page() != null && this.Page().Name == ResourceKeys.arvj() && this.Page().GetControllerPath() == ResourceKeys.asil())
            {
                Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
                foreach (string text in dictionary.Keys)
                {
                    dictionary2.Add(text, dictionary[text]);
                    if (text == ResourceKeys.avdp())
                    {
                        dictionary2.Add(ResourceKeys.bsvu(), dictionary[text].Replace(ResourceKeys.avdp(), ResourceKeys.bsvu()));
                    }
                }
                return dictionary2;
            }
            return dictionary;
        }

        internal override void InitializeWriter()
		{
            // The base name is set before base.InitializeWriter so that anything built there can
            // use it.
            this.SetFileBaseName(this.Page().Name);
            base.InitializeWriter();
            // Web-based, WinVue and MobiVue targets on VueServer pages, outside single-page
            // generation, take this branch. Only web-based targets write the server page.
            if ((this.LanguageSet().IsWebBased || this.LanguageSet().TargetType == TransType.WinVue || this.LanguageSet().TargetType == TransType.MobiVue) && this.IsVueServer() && this.GenerateType() != GenerateTypeEnum.SinglePage)
            {
                if (this.LanguageSet().IsWebBased)
                {
                    this.WriteServerPage(this.Writer());
                }
                // Returns without writing the standard document for component pages or
                // MutiPageNoVue generation, unless the target is WinVue or MobiVue. For example, a
                // web-based component page in multi-page mode ends up with only the server page.
                if ((this.Page().FreeType > 0 || this.GenerateType() == GenerateTypeEnum.MutiPageNoVue) && this.LanguageSet().TargetType != TransType.WinVue && this.LanguageSet().TargetType != TransType.MobiVue)
                {
                    return;
                }
            }
            this.WriteStandardDocument();
        }

		internal void ApplyPageName()
		{
            this.SetFileBaseName(this.Page().Name);
        }

		private void WriteServerPage(UiTransWriter c)
		{
            // By default the namespace is the root sub-namespace joined with aige. When a page
            // definition exists, it is joined with the file base name set in InitializeWriter
            // instead.
            string text = this.GetRootSubNamespace().JoinAll(ResourceKeys.aige());
            if (this.PageDefinition() != null)
            {
                text = this.GetRootSubNamespace().JoinWithSeparator(this.FileBaseName());
            }
            c.WriteStringLine(ResourceKeys.ahpr());
            // A null CustomTemplate falls back to the ahpr text.
            c.WriteStringLine(ResourceKeys.bsvv() + text + ResourceKeys.bsvw() + ((this.Page().CustomTemplate == null) ? ResourceKeys.ahpr() : this.Page().CustomTemplate) + ResourceKeys.auia());
            c.WriteStringLine(ResourceKeys.ahpr());
        }

		private void WriteStandardDocument()
		{
            this.WriteDocument(this.Writer());
        }

		/// <summary>
		/// The page is resolved through the page definition on every call, so any change made to
		/// the page definition is seen immediately.
		/// </summary>
		internal SysFreePage Page()
		{
            return this.PageDefinition().FreePage();
        }

		internal override void WriteFooter(UiTransWriter c)
		{
            base.WriteFooter(c);
        }

		internal override void WriteScriptStart(UiTransWriter c)
		{
            // In component mode, web-based, WinVue and MobiVue targets write a single ahpr line
            // instead of the base script start.
            if (this.IsComponentMode() && (this.LanguageSet().IsWebBased || this.LanguageSet().TargetType == TransType.WinVue || this.LanguageSet().TargetType == TransType.MobiVue))
            {
                c.WriteStringLine(ResourceKeys.ahpr());
                return;
            }
            base.WriteScriptStart(c);
        }

		internal override bool IsComponentMode()
		{
            // Any positive FreeType counts as a component, while WriteWeiXinPages tests for
            // exactly 1.
            return this.Page().FreeType > 0;
        }

		internal override string GetOutputFolder()
        {
            // All component pages share one fixed file under the CodeName directory.
            if (this.Page().FreeType > 0)
            {
                return Path.Combine(this.LanguageSet().CodeName, ResourceKeys.auoz());
            }
            // Non-component pages use the base output folder.
            return base.GetOutputFolder();
        }

		internal override void SaveFile()
		{
            // When root items are to be written, the writer text is stored as a translation keyed
            // by page name, ajsf and serial number. In that case base.SaveFile is skipped.
            if (this.ShouldWriteRootItems())
            {
                this.AddTranslation(this.Page().Name + ResourceKeys.ajsf() + this.Page().SerialNo, this.GetWriterText());
                return;
            }
            base.SaveFile();
        }

		internal override ViewCodeTypeEnum ViewCodeType()
		{
            // Reports the page's own view code type, the same value that IsVueServer tests.
            return this.Page().ViewCodeType;
        }
	}
}
