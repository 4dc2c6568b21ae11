/*
 * Turns form, report and free-page definitions into a page model and then into generated source
 * files. BuildTargetModel fills a PageViewModel and, for forms, LoadSubForms recursively attaches
 * linked sub-forms as child models. GenerateTargetTree walks those children depth-first and then
 * hands each page to GenerateTargetCode, which writes server-side artifacts with the first
 * language set and then UI pages for every UI language set. GenerateUi chains an html, script, css
 * and json writer and decides whether their output is merged into one file or saved separately.
 * The shared SystemDataCache records generated items, collects LabelTexts that are cleared after
 * each language-file write, and has its IsDebugMode switched temporarily during generation.
 */
using DallaRen;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Service;
using System;
using System.Text;
using System.Collections.Generic;
using Core2;
using CodeGeneration;
using Models;
using CodeGen.Pages;
using PageGeneration;
using Containers;
using App.Scripting;
using App.Wrappers;
using DataAccess;
using DataAccess2;
using Widgets;
using Services;

namespace Core
{
    internal class CodeGenerator
  {
    /// <summary>
    /// Tag passed by each UI wrapper to GenerateUi: forms use Mobile, lists Plain, reports React
    /// and free pages Vue.
    /// </summary>
    public enum UiRenderKind
    {
      Plain,
      Mobile,
      React,
      Vue
    }

    /// <summary>
    /// Copies every input into a new PageViewModel. For forms it then loads sub-forms, which reads
    /// the model's form, source tag, data context and columns, so those setters must run before
    /// LoadSubForms. LoadRelations runs last so it sees any child pages already attached. The same
    /// errors builder is passed on by reference and collects messages from every service call.
    /// </summary>
    internal static PageViewModel BuildTargetModel(String sourceTag, SystemDataCache dataCache, MenuTargetType targetType, SysReportMain reportMain, SysSetForm form, Dictionary<String, SysSetFormField> fieldMap, List<SysSetFormField> fields, List<SysOperate> operates, List<SysSetScript> scripts, List<SysSetCondition> conditions, SysSetTable table, List<SysSetColumn> columns, SysFreeController freeController, List<SysFreePage> freePages, ref StringBuilder errors)
    {
      PageViewModel model = new PageViewModel();
      model.TargetType(targetType);
      model.Table(table);
      model.ReportMain(reportMain);
      model.AddConditions(operates);
      model.AddConditions(scripts);
      model.Form(form);
      model.FlowDefines(fieldMap);
      model.AddConditions(fields);
      model.AddConditions(columns);
      model.DataContext(dataCache);
      model.AddConditions(conditions);
      model.FreeController(freeController);
      model.AddConditions(freePages);
      model.ScriptBuilder(errors);
      model.SourceTag(sourceTag);
      if (model.TargetType() == MenuTargetType.Form)
      {
        LoadSubForms(model, dataCache, ref errors);
      }
      // Runs after sub-forms are attached, so the parent's mainRelations filled by LoadSubForms
      // are available here.
      model.LoadRelations();
      return model;
    }

    /// <summary>
    /// Generates child pages before their parent, then the parent itself. In debug mode no children
    /// are generated and only the page passed in is processed. A child with RunAt 0 is generated as
    /// a full form. Any other child is generated only as an EntityMapperService and then switched
    /// back to Form so the model is unchanged for later use.
    /// </summary>
    internal void GenerateTargetTree(String sourceTag, PageViewModel page, ref StringBuilder errors)
    {
      if (page.TargetType() == MenuTargetType.Form && page.children != null && page.children.Count > 0)
      {
        foreach (PageViewModel child in page.children)
        {
          if (child.Form().RunAt == 0)
          {
            if (!page.DataContext().IsDebugMode)
            {
              // LoadSubForms set the child's index to parent index + 1. It is zeroed while
              // generating so the child is treated as top-level, for example when
              // GenerateTargetCode decides on language files by index < 1. It is then restored to
              // its nesting depth.
              int index = child.index;
              child.index = 0;
              child.LoadRelations();
              GenerateTargetTree(sourceTag, child, ref errors);
              child.index = index;
            }
          }
          else if (!page.DataContext().IsDebugMode)
          {
            // As EntityMapperService the child takes the entity and service path in
            // GenerateTargetCode, which skips names already registered and produces no UI pages,
            // because the UI section handles only Form, Report and FreePage.
            child.TargetType(MenuTargetType.EntityMapperService);
            GenerateTargetTree(sourceTag, child, ref errors);
            child.TargetType(MenuTargetType.Form);
          }
        }
      }
      GenerateTargetCode(sourceTag, page, ref errors);
    }

    /// <summary>
    /// Produces all files for one page: server-side artifacts when language sets exist and UiType
    /// is All or ZmCode, then UI pages when UiType is All, Html, Css or Script. Each server-side
    /// section forces debug mode and the ZmScript language while its writers run and restores both
    /// before deciding whether to write language files.
    /// </summary>
    internal void GenerateTargetCode(string sourceTag, PageViewModel page, ref System.Text.StringBuilder errors)
    {
      string name = page.CategoryDisplayName();
      string appName = page.AppName();
      SystemDataCache dataCache = page.DataContext();
      // Every call records the page under its app name, even when the duplicate check below
      // returns early.
      dataCache.AddItem(appName, page);
      if (page.TargetType() == MenuTargetType.Form || page.TargetType() == MenuTargetType.EntityMapperService)
      {
        // An EntityMapperService page whose name is already registered is generated only once;
        // later calls return here. Form pages are registered and generated on every call.
        if (page.TargetType() == MenuTargetType.EntityMapperService && dataCache.HasItemByName(page))
        {
          return;
        }
        dataCache.RegisterItemByName(page);
      }
      // Taken before any target-type switch and used as the sub-namespace for all UI writers.
      string fileDir = page.TargetName();
      // Only the first language set drives server-side generation; the others are used only when
      // language files are written.
      if (dataCache.GetLanguageSets().Count > 0)
      {
        if (dataCache.UiType == GenUIType.All || dataCache.UiType == GenUIType.ZmCode)
        {
          GenCodeLanguageSet languageSet = dataCache.GetLanguageSets()[0];
          if (page.TargetType() == MenuTargetType.Form || page.TargetType() == MenuTargetType.EntityMapperService)
          {
            // The caller's debug flag and language are saved here and restored after the writers
            // run. The language-file check below therefore sees the real debug mode and not the
            // forced true.
            bool debugMode = dataCache.IsDebugMode;
            DallaRen.LanguageType language = languageSet.Language;
            dataCache.IsDebugMode = true;
            languageSet.Language = DallaRen.LanguageType.ZmScript;
            bool isForm = page.TargetType() == MenuTargetType.Form;
            // A Form is treated as EntityMapperService while the entity and service writers run.
            // The name is recomputed because CategoryDisplayName depends on the current target
            // type.
            if (isForm)
            {
              page.TargetType(MenuTargetType.EntityMapperService);
              name = page.CategoryDisplayName();
            }
            // Each writer follows the same sequence: set page, language set, context and both
            // namespaces, then InitializeWriter, then SaveFile. InitializeWriter needs the values
            // set before it.
            TableEntityTemplate tableEntity = new TableEntityTemplate();
            tableEntity.SetPageDefinition(page);
            tableEntity.SetLanguageSet(languageSet);
            tableEntity.SetProjectContext(dataCache);
            tableEntity.SetBaseNamespace(name);
            tableEntity.SetSubNamespace(ResourceKeys.apys());
            tableEntity.InitializeWriter();
            tableEntity.SaveFile();
            // Architecture picks the extra artifacts. FourInterface adds a data-type writer and an
            // entity template. ServiceMapperEntity swaps the form script for a view template and
            // adds an entity template. Any other mode gets the form script only. The table entity
            // and the entity class are written in every mode.
            if (page.Architecture() == ArchitectureMode.FourInterface)
            {
              DataTypeWriter dataTypeWriter = new DataTypeWriter();
              dataTypeWriter.SetPageDefinition(page);
              dataTypeWriter.SetLanguageSet(languageSet);
              dataTypeWriter.SetProjectContext(dataCache);
              dataTypeWriter.SetBaseNamespace(name);
              dataTypeWriter.SetSubNamespace(ResourceKeys.aufa());
              dataTypeWriter.InitializeWriter();
              dataTypeWriter.SaveFile();
            }
            if (page.Architecture() == ArchitectureMode.ServiceMapperEntity)
            {
              ViewTemplate viewTemplate = new ViewTemplate();
              viewTemplate.SetPageDefinition(page);
              viewTemplate.SetLanguageSet(languageSet);
              viewTemplate.SetProjectContext(dataCache);
              viewTemplate.SetBaseNamespace(name);
              viewTemplate.SetSubNamespace(ResourceKeys.auez());
              viewTemplate.InitializeWriter();
              viewTemplate.SaveFile();
            }
            else
            {
              FormScriptWriter formScriptWriter = new FormScriptWriter();
              formScriptWriter.SetPageDefinition(page);
              formScriptWriter.SetLanguageSet(languageSet);
              formScriptWriter.SetProjectContext(dataCache);
              formScriptWriter.SetBaseNamespace(name);
              formScriptWriter.SetSubNamespace(ResourceKeys.auey());
              formScriptWriter.InitializeWriter();
              formScriptWriter.SaveFile();
            }
            if (page.Architecture() == ArchitectureMode.FourInterface || page.Architecture() == ArchitectureMode.ServiceMapperEntity)
            {
              EntityTemplate entityTemplate = new EntityTemplate();
              entityTemplate.SetPageDefinition(page);
              entityTemplate.SetLanguageSet(languageSet);
              entityTemplate.SetProjectContext(dataCache);
              entityTemplate.SetBaseNamespace(name);
              entityTemplate.SetSubNamespace(ResourceKeys.aufc());
              entityTemplate.InitializeWriter();
              entityTemplate.SaveFile();
            }
            EntityClassGenerator entityClass = new EntityClassGenerator();
            entityClass.SetPageDefinition(page);
            entityClass.SetLanguageSet(languageSet);
            entityClass.SetProjectContext(dataCache);
            entityClass.SetBaseNamespace(name);
            entityClass.SetSubNamespace(ResourceKeys.aufb());
            entityClass.InitializeWriter();
            entityClass.SaveFile();
            // The Form type and its display name are restored before the page generator runs, so
            // it sees a Form page under the form category.
            if (isForm)
            {
              page.TargetType(MenuTargetType.Form);
              name = page.CategoryDisplayName();
            }
            // Constructed in every case but configured and saved only for forms or pages with
            // bindings. The language-file step below uses it only in those same two cases.
            PageCodeGenerator2 pageCode = new PageCodeGenerator2();
            if (page.TargetType() == MenuTargetType.Form || page.HasBindings())
            {
              pageCode.SetPageDefinition(page);
              pageCode.SetLanguageSet(languageSet);
              pageCode.SetProjectContext(dataCache);
              pageCode.SetBaseNamespace(name);
              pageCode.SetSubNamespace(ResourceKeys.axhz());
              pageCode.InitializeWriter();
              pageCode.SaveFile();
            }
            dataCache.IsDebugMode = debugMode;
            languageSet.Language = language;
            // Language files are written at most once per page and LabelTexts is cleared
            // afterwards, so the next page starts with an empty label set. A Form with index 1 or
            // more writes nothing here and its labels stay in LabelTexts.
            if (!dataCache.IsDebugMode)
            {
              if (page.TargetType() == MenuTargetType.Form)
              {
                if (page.index < 1)
                {
                  pageCode.WriteLanguageFiles(dataCache.GetLanguageSets(), dataCache.LabelTexts);
                  dataCache.LabelTexts.Clear();
                }
              }
              else if (page.HasBindings())
              {
                pageCode.WriteLanguageFiles(dataCache.GetLanguageSets(), dataCache.LabelTexts);
                dataCache.LabelTexts.Clear();
              }
              else
              {
                // A non-form page without bindings had no page generator configured, so the entity
                // class writer emits its language files instead.
                entityClass.WriteLanguageFiles(dataCache.GetLanguageSets(), dataCache.LabelTexts);
                dataCache.LabelTexts.Clear();
              }
            }
          }
          else if (page.TargetType() == MenuTargetType.Report)
          {
            bool debugMode = dataCache.IsDebugMode;
            DallaRen.LanguageType language = languageSet.Language;
            dataCache.IsDebugMode = true;
            languageSet.Language = DallaRen.LanguageType.ZmScript;
            PageCodeGenerator2 reportCode = new PageCodeGenerator2();
            reportCode.SetPageDefinition(page);
            reportCode.SetLanguageSet(languageSet);
            reportCode.SetProjectContext(dataCache);
            reportCode.SetBaseNamespace(name);
            reportCode.SetSubNamespace(ResourceKeys.axia());
            reportCode.InitializeWriter();
            reportCode.SaveFile();
            dataCache.IsDebugMode = debugMode;
            languageSet.Language = language;
            if (!dataCache.IsDebugMode)
            {
              reportCode.WriteLanguageFiles(dataCache.GetLanguageSets(), dataCache.LabelTexts);
              dataCache.LabelTexts.Clear();
            }
          }
          else if (page.TargetType() == MenuTargetType.FreePage)
          {
            bool debugMode = dataCache.IsDebugMode;
            DallaRen.LanguageType language = languageSet.Language;
            dataCache.IsDebugMode = true;
            languageSet.Language = DallaRen.LanguageType.ZmScript;
            PageCodeGenerator2 freePageCode = new PageCodeGenerator2();
            freePageCode.SetPageDefinition(page);
            freePageCode.SetLanguageSet(languageSet);
            freePageCode.SetProjectContext(dataCache);
            freePageCode.SetBaseNamespace(name);
            freePageCode.SetSubNamespace(ResourceKeys.axhz());
            // Visibility gates both saving and the language files below. A hidden free page writes
            // nothing and leaves LabelTexts untouched.
            if (freePageCode.IsFreePageVisible())
            {
              freePageCode.InitializeWriter();
              freePageCode.SaveFile();
            }
            dataCache.IsDebugMode = debugMode;
            languageSet.Language = language;
            if (!dataCache.IsDebugMode && freePageCode.IsFreePageVisible())
            {
              freePageCode.WriteLanguageFiles(dataCache.GetLanguageSets(), dataCache.LabelTexts);
              dataCache.LabelTexts.Clear();
            }
          }
        }
      }
      if (dataCache.UiType == GenUIType.All || dataCache.UiType == GenUIType.Html || dataCache.UiType == GenUIType.Css || dataCache.UiType == GenUIType.Script)
      {
        foreach (GenCodeUILanguageSet uiLanguageSet in dataCache.GetUiLanguageSets())
        {
          // A fresh language set is built for each UI set, copying only CodeName, Template and
          // TargetType. Changes made during UI generation therefore do not reach the UI set
          // itself.
          GenCodeLanguageSet createdSet = new GenCodeLanguageSet();
          createdSet.CodeName = uiLanguageSet.CodeName;
          createdSet.Template = uiLanguageSet.Template;
          createdSet.TargetType = uiLanguageSet.TargetType;
          GenCodeLanguageSet uiLanguage = createdSet;
          uiLanguage.ExtraValues = new Dictionary<string, string>();
          if (page.TargetType() == MenuTargetType.Form)
          {
            bool generateList = true;
            bool generateEdit = true;
            // The lower-cased app version chooses the pages. A version ending in one key skips the
            // edit page, one ending in the other skips the list page, and an empty or other
            // version generates both.
            if (!string.IsNullOrEmpty(dataCache.GetAppVersion()))
            {
              if (dataCache.GetAppVersion().ToLower().EndsWith(ResourceKeys.aqcn()))
              {
                generateEdit = false;
              }
              else if (dataCache.GetAppVersion().ToLower().EndsWith(ResourceKeys.amcn()))
              {
                generateList = false;
              }
            }
            if (generateEdit)
            {
              // ExtraValues is replaced before each generator so values added by one page
              // generator do not carry into the next.
              uiLanguage.ExtraValues = new Dictionary<string, string>();
              this.GenerateFormUi(uiLanguageSet, uiLanguage, page, dataCache, name, fileDir);
            }
            if (generateList)
            {
              uiLanguage.ExtraValues = new Dictionary<string, string>();
              this.GenerateListUi(uiLanguageSet, uiLanguage, page, dataCache, name, fileDir);
            }
          }
          else if (page.TargetType() == MenuTargetType.Report)
          {
            uiLanguage.ExtraValues = new Dictionary<string, string>();
            this.GenerateReportUi(uiLanguageSet, uiLanguage, page, dataCache, name, fileDir);
          }
          else if (page.TargetType() == MenuTargetType.FreePage)
          {
            // Each free page is tried in turn. Only those matching the app version and target name
            // become the model's current free page before generation.
            foreach (SysFreePage freePage in page.FreePages())
            {
              uiLanguage.ExtraValues = new Dictionary<string, string>();
              if (PageBuilder.MatchesFreePage(dataCache.GetAppVersion(), page.TargetName(), freePage))
              {
                page.FreePage(freePage);
                // A free page with FreeType ≤ 0 is always generated. Otherwise it is skipped when
                // its key (Name, separator, SNO) already has an entry in the dictionary tied to
                // the target: ErrorTexts for WebVue or WebReact, NameTexts for WinVue, RemarkTexts
                // for MobiVue. For example, FreeType 1 on WinVue with that key in NameTexts
                // generates nothing. Other targets are always generated.
                if (freePage.FreeType <= 0 || (uiLanguageSet.TargetType != TransType.WebVue && uiLanguageSet.TargetType != TransType.WebReact || !dataCache.ErrorTexts.ContainsKey(freePage.Name + ResourceKeys.ajsf() + freePage.SNO)) && (uiLanguageSet.TargetType != TransType.WinVue || !dataCache.NameTexts.ContainsKey(freePage.Name + ResourceKeys.ajsf() + freePage.SNO)) && (uiLanguageSet.TargetType != TransType.MobiVue || !dataCache.RemarkTexts.ContainsKey(freePage.Name + ResourceKeys.ajsf() + freePage.SNO)))
                {
                  this.GenerateFreePageUi(uiLanguageSet, uiLanguage, page, dataCache, name, fileDir);
                }
              }
            }
          }
        }
      }
    }

    private void GenerateFreePageUi(GenCodeUILanguageSet uiLanguageSet, GenCodeLanguageSet languageSet, PageViewModel page, SystemDataCache dataCache, String name, String fileDir)
    {
      this.GenerateUi(uiLanguageSet, languageSet, page, dataCache, name, fileDir, UiRenderKind.Vue, new Containers.FreePageBuilder(), new PageGeneration.PageCodeGenerator(), new FreePageCss(), new FreePageWriter());
    }

    private void GenerateReportUi(GenCodeUILanguageSet uiLanguageSet, GenCodeLanguageSet languageSet, PageViewModel page, SystemDataCache dataCache, String name, String fileDir)
    {
      this.GenerateUi(uiLanguageSet, languageSet, page, dataCache, name, fileDir, UiRenderKind.React, new ReportFormWriter(), new ReportPageGenerator(), new ReportCssPage(), new ReportWriter());
    }

    private void GenerateListUi(GenCodeUILanguageSet uiLanguageSet, GenCodeLanguageSet languageSet, PageViewModel page, SystemDataCache dataCache, String name, String fileDir)
    {
      this.GenerateUi(uiLanguageSet, languageSet, page, dataCache, name, fileDir, UiRenderKind.Plain, new SearchFormBuilder(), new ListFormWriter(), new ListCssPage(), new ListWriter());
    }

    /// <summary>
    /// The writers are set up in a fixed order. The html writer goes first because the script
    /// writer takes its replacements, its UI writer and its text, and the css writer takes its name
    /// path. The language set is switched to html, script and css mode before each writer, and each
    /// writer skips three levels. Only WeiXinApp uses the json writer. The final step routes the
    /// output to a Weex, combined, single-file or separate-file writer.
    /// </summary>
    private void GenerateUi(GenCodeUILanguageSet uiLanguageSet, GenCodeLanguageSet languageSet, PageViewModel page, SystemDataCache dataCache, String name, String fileDir, UiRenderKind renderKind, CodeWriterBase htmlWriter, CodeGen.Pages.PageCodeGenerator scriptWriter, CssTranslator cssWriter, CssWriterBase jsonWriter)
    {
      languageSet.ApplyHtmlLanguage();
      htmlWriter.SetPageDefinition(page);
      htmlWriter.SetLanguageSet(languageSet);
      htmlWriter.SetProjectContext(dataCache);
      htmlWriter.skipLevels = 3;
      htmlWriter.SetBaseNamespace(name);
      htmlWriter.SetSubNamespace(fileDir);
      // The script writer receives this same UI writer through HeaderWriter below, so both emit
      // with the script language of the target type.
      htmlWriter.SetUiWriter(new UiTransWriter(GenCodeLanguageSet.GetScriptLanguage(languageSet.TargetType)));
      htmlWriter.InitializeWriter();
      languageSet.ApplyScriptLanguage();
      scriptWriter.SetPageDefinition(page);
      scriptWriter.SetLanguageSet(languageSet);
      scriptWriter.SetProjectContext(dataCache);
      scriptWriter.skipLevels = 3;
      scriptWriter.SetBaseNamespace(name);
      scriptWriter.SetSubNamespace(fileDir);
      scriptWriter.ExtraVariables(htmlWriter.replacements);
      scriptWriter.HeaderWriter(htmlWriter.GetUiWriter());
      // Passes the html writer's text, so the html writer must be initialized first.
      scriptWriter.CustomScript(htmlWriter.GetWriterText());
      scriptWriter.InitializeWriter();
      languageSet.RefreshCssLanguage();
      cssWriter.SetPageDefinition(page);
      cssWriter.SetLanguageSet(languageSet);
      cssWriter.SetProjectContext(dataCache);
      cssWriter.SetBaseNamespace(name);
      cssWriter.SetSubNamespace(fileDir);
      cssWriter.skipLevels = 3;
      // LinePrefix is overwritten only when the html writer reports a non-empty name path;
      // otherwise the css writer keeps its own value.
      if (!string.IsNullOrEmpty(htmlWriter.GetNamePath()))
      {
        cssWriter.LinePrefix = htmlWriter.GetNamePath();
      }
      cssWriter.InitializeWriter();
      // The header is built from two copies of one key, plus one more when the page is not a tree
      // and one more when it is not multi-row. A tree, multi-row page gets two copies and a plain
      // single-row page gets four. The same counting rule is used in AppendLanguageLine.
      if (languageSet.TargetType == TransType.WeiXinApp)
      {
        string text = ResourceKeys.aufl();
        if (!htmlWriter.IsTreePage())
        {
          text += ResourceKeys.aufl();
        }
        if (!htmlWriter.IsMultiRowPage())
        {
          text += ResourceKeys.aufl();
        }
        text += ResourceKeys.aufl();
        htmlWriter.Writer().InsertAtStart(string.Concat(new string[]
        {
          ResourceKeys.axih(),
          text,
          ResourceKeys.axii()
        }));
        // The language is switched only so the json writer emits the WeiXinJson form into its own
        // file.
        languageSet.Language = DallaRen.LanguageType.WeiXinJson;
        jsonWriter.SetPageDefinition(page);
        jsonWriter.SetLanguageSet(languageSet);
        jsonWriter.SetProjectContext(dataCache);
        jsonWriter.SetBaseNamespace(name);
        jsonWriter.SetSubNamespace(fileDir);
        jsonWriter.InitializeWriter();
        jsonWriter.skipLevels = 3;
        jsonWriter.SaveFile();
      }
      // Weex and UniApp always go to WriteWeexPage. When code generation is disabled for a
      // web-based or WebReact target built by a PageWriterBase in a multi-page mode, and the page
      // is not a report with a report type above zero, output becomes one file: combined for
      // React, single-file otherwise. All other cases use the combined page for React and separate
      // files for the rest.
      bool isReact = languageSet.TargetType == TransType.ReactNative || languageSet.TargetType == TransType.WebReact;
      if (languageSet.TargetType == TransType.Weex || languageSet.TargetType == TransType.UniApp)
      {
        this.WriteWeexPage(htmlWriter, scriptWriter, cssWriter, languageSet, dataCache);
        return;
      }
      if (!dataCache.IsCodeGenEnabled && (languageSet.IsWebBased || languageSet.TargetType == TransType.WebReact) && htmlWriter is PageWriterBase)
      {
        if (htmlWriter.GenerateType() == QuanoTec.Sys.Model.GenerateTypeEnum.MutiPage || htmlWriter.GenerateType() == QuanoTec.Sys.Model.GenerateTypeEnum.MutiPageNoVue)
        {
          if (page.TargetType() != MenuTargetType.Report || page.ReportMain().GetReportType() <= 0)
          {
            if (isReact)
            {
              this.WriteCombinedPage(htmlWriter, scriptWriter, cssWriter, languageSet, dataCache, true);
              return;
            }
            this.WriteSingleFilePage(htmlWriter, scriptWriter, cssWriter, languageSet, dataCache);
            return;
          }
        }
      }
      if (isReact)
      {
        this.WriteCombinedPage(htmlWriter, scriptWriter, cssWriter, languageSet, dataCache, false);
        return;
      }
      this.SaveSeparateFiles(htmlWriter, scriptWriter, cssWriter, languageSet, dataCache);
    }

    /// <summary>
    /// Builds a block holding the script text followed by two lines per import. When singleFile is
    /// false the block is inserted before the html. When singleFile is true it is appended after
    /// the html together with any output-writer text. The css text and the route entry are then
    /// appended in both cases.
    /// </summary>
    private void WriteCombinedPage(CodeWriterBase htmlWriter, CodeGen.Pages.PageCodeGenerator scriptWriter, CssTranslator cssWriter, GenCodeLanguageSet languageSet, SystemDataCache dataCache, bool singleFile)
    {
      bool isReactNative = languageSet.TargetType == TransType.ReactNative;
      bool insertAtStart = !singleFile;
      StringBuilder stringBuilder = new StringBuilder();
      stringBuilder.AppendLine(scriptWriter.GetWriterText());
      stringBuilder.AppendLine(ResourceKeys.aiym());
      foreach (String import in htmlWriter.imports)
      {
        stringBuilder.AppendLine(ResourceKeys.axij() + import + ResourceKeys.axik());
        stringBuilder.AppendLine(string.Concat(new string[]
        {
          ResourceKeys.axil(),
          import,
          ResourceKeys.avaw(),
          import,
          ResourceKeys.axim()
        }));
      }
      stringBuilder.AppendLine(ResourceKeys.aiym());
      stringBuilder.AppendLine(ResourceKeys.axin());
      if (insertAtStart)
      {
        htmlWriter.Writer().InsertAtStart(stringBuilder.ToString());
      }
      else
      {
        htmlWriter.Writer().WriteLine();
        htmlWriter.Writer().WriteString(ResourceKeys.axio());
        htmlWriter.Writer().WriteLine();
        htmlWriter.Writer().WriteString(stringBuilder.ToString());
        htmlWriter.Writer().WriteLine();
        if (htmlWriter.GetOutputWriter() != null)
        {
          htmlWriter.Writer().WriteString(htmlWriter.GetOutputWriter().ToString());
        }
      }
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(ResourceKeys.aixb());
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(ResourceKeys.ahoy());
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(ResourceKeys.axip());
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(cssWriter.GetWriterText());
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(ResourceKeys.auia());
      scriptWriter.WriteRouteEntry(htmlWriter.Writer(), isReactNative);
      // Only the single-file variant writes the closing key and, outside debug mode, runs the html
      // writer's OnWriting hook.
      if (!insertAtStart)
      {
        htmlWriter.Writer().WriteLine();
        htmlWriter.Writer().WriteString(ResourceKeys.axiq());
        htmlWriter.Writer().WriteLine();
        if (!dataCache.IsDebugMode)
        {
          htmlWriter.OnWriting(htmlWriter.Writer());
        }
      }
      // When root items are collected, the combined text is stored as a translation keyed by the
      // root model's Name, separator and SNO, and no file is saved.
      if (scriptWriter.ShouldWriteRootItems())
      {
        scriptWriter.AddTranslation(scriptWriter.RootNode().TargetModel().Name + ResourceKeys.ajsf() + scriptWriter.RootNode().TargetModel().SNO, htmlWriter.GetWriterText());
        return;
      }
      htmlWriter.SaveFile();
    }

    /// <summary>
    /// Appends the script section and then the css section after the html, each wrapped in its own
    /// key strings, and saves everything as one file. OnWriting runs only outside debug mode.
    /// </summary>
    private void WriteSingleFilePage(CodeWriterBase htmlWriter, CodeGen.Pages.PageCodeGenerator scriptWriter, CssTranslator cssWriter, GenCodeLanguageSet languageSet, SystemDataCache dataCache)
    {
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(ResourceKeys.axir());
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(scriptWriter.GetWriterText());
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(ResourceKeys.axiq());
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(ResourceKeys.axis());
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(cssWriter.GetWriterText());
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(ResourceKeys.axit());
      htmlWriter.Writer().WriteLine();
      if (!dataCache.IsDebugMode)
      {
        htmlWriter.OnWriting(htmlWriter.Writer());
      }
      htmlWriter.SaveFile();
    }

    /// <summary>
    /// Each writer saves its own file only when UiType asks for it, and All saves all three. The
    /// json writer is not involved on this path.
    /// </summary>
    private void SaveSeparateFiles(CodeWriterBase htmlWriter, CodeGen.Pages.PageCodeGenerator scriptWriter, CssTranslator cssWriter, GenCodeLanguageSet languageSet, SystemDataCache dataCache)
    {
      if (dataCache.UiType == GenUIType.All || dataCache.UiType == GenUIType.Html)
      {
        htmlWriter.SaveFile();
      }
      if (dataCache.UiType == GenUIType.All || dataCache.UiType == GenUIType.Script)
      {
        scriptWriter.SaveFile();
      }
      if (dataCache.UiType == GenUIType.All || dataCache.UiType == GenUIType.Css)
      {
        cssWriter.SaveFile();
      }
    }

    /// <summary>
    /// Builds a single page: one key inserted before the html, then the script section and the css
    /// section. Only Weex targets get the generated language blocks, built with the cache's theme
    /// name, ahead of the css text; UniApp gets the css section directly.
    /// </summary>
    private void WriteWeexPage(CodeWriterBase htmlWriter, CodeGen.Pages.PageCodeGenerator scriptWriter, CssTranslator cssWriter, GenCodeLanguageSet languageSet, SystemDataCache dataCache)
    {
      htmlWriter.Writer().InsertAtStart(ResourceKeys.axiu());
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(ResourceKeys.axiv());
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(ResourceKeys.axir());
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(scriptWriter.GetWriterText());
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(ResourceKeys.axiq());
      htmlWriter.Writer().WriteLine();
      if (languageSet.TargetType == TransType.Weex)
      {
        StringBuilder stringBuilder = new StringBuilder();
        String themeName = dataCache.GetThemeName();
        CodeGenerator.AppendLanguageBlocks(DallaRen.LanguageType.WeexCss, htmlWriter.IsTreePage(), htmlWriter.IsMultiRowPage(), stringBuilder, languageSet.TargetType, themeName);
        htmlWriter.Writer().WriteLine();
        htmlWriter.Writer().WriteString(stringBuilder.ToString());
        htmlWriter.Writer().WriteLine();
        htmlWriter.Writer().WriteString(ResourceKeys.axis());
        htmlWriter.Writer().WriteLine();
      }
      else
      {
        htmlWriter.Writer().WriteString(ResourceKeys.axis());
        htmlWriter.Writer().WriteLine();
      }
      htmlWriter.Writer().WriteString(cssWriter.GetWriterText());
      htmlWriter.Writer().WriteLine();
      htmlWriter.Writer().WriteString(ResourceKeys.axit());
      htmlWriter.SaveFile();
    }

    /// <summary>
    /// Appends one wrapped line per entry. There are three fixed lines, the third carrying the
    /// theme name, then thirteen lines that share the same first part, then one extra line unless
    /// the target is WeiXinApp or UniApp. After that, WeiXinApp and UniApp get default entries, and
    /// every target gets the keys loaded from the cache for the given language.
    /// </summary>
    internal static void AppendLanguageBlocks(DallaRen.LanguageType language, bool isTree, bool isMultiRow, StringBuilder builder, TransType transType, String themeName)
    {
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        ResourceKeys.axiw()
      });
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        ResourceKeys.axix()
      });
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        ResourceKeys.axiy(),
        themeName
      });
      String text = ResourceKeys.auuo();
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        text,
        ResourceKeys.axiz()
      });
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        text,
        ResourceKeys.axja()
      });
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        text,
        ResourceKeys.axjb()
      });
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        text,
        ResourceKeys.ajwr()
      });
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        text,
        ResourceKeys.axjc()
      });
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        text,
        ResourceKeys.axjd()
      });
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        text,
        ResourceKeys.axje()
      });
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        text,
        ResourceKeys.axjf()
      });
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        text,
        ResourceKeys.axjg()
      });
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        text,
        ResourceKeys.axjh()
      });
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        text,
        ResourceKeys.axji()
      });
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        text,
        ResourceKeys.ahoz()
      });
      CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
      {
        text,
        ResourceKeys.axjj()
      });
      // WeiXinApp and UniApp omit the extra line; every other target type gets it.
      switch (transType)
      {
        case TransType.WeiXinApp:
          break;
        case TransType.UniApp:
          break;
        default:
          CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
          {
            ResourceKeys.aklv()
          });
          break;
      }
      List<String> list = new List<String>();
      if (transType == TransType.WeiXinApp || transType == TransType.UniApp)
      {
        LoadGenData.AddDefaultEntries(list);
      }
      Dictionary<string, Tuple<string, bool>> dictionary = new Dictionary<string, Tuple<string, bool>>();
      // Only the dictionary keys are appended; the tuple values are not read here.
      LoadGenData.LoadCacheInto(dictionary, language);
      list.AddRange(dictionary.Keys);
      if (list.Count > 0)
      {
        foreach (string value in list)
        {
          CodeGenerator.AppendLanguageLine(isTree, isMultiRow, builder, transType, new string[]
          {
            value
          });
        }
      }
    }

    /// <summary>
    /// Joins the parts with one separator and wraps them in a prefix and suffix chosen by target.
    /// Weex and ReactNative get a prefix that repeats one key two to four times, using the tree and
    /// multi-row rule from GenerateUi, plus their own suffix. WeiXinApp changes only the suffix,
    /// and all other targets use the default pair.
    /// </summary>
    private static void AppendLanguageLine(bool isTree, bool isMultiRow, StringBuilder builder, TransType transType, params string[] list)
    {
      String str = String.Join(ResourceKeys.ajsh(), list);
      String str2 = ResourceKeys.axjk();
      String str3 = ResourceKeys.axjl();
      if (transType == TransType.Weex || transType == TransType.ReactNative)
      {
        string text = ResourceKeys.aufl();
        if (!isTree)
        {
          text += ResourceKeys.aufl();
        }
        if (!isMultiRow)
        {
          text += ResourceKeys.aufl();
        }
        text += ResourceKeys.aufl();
        str2 = ResourceKeys.axjm() + text + ResourceKeys.axjn();
        str3 = ResourceKeys.axjo();
      }
      else if (transType == TransType.WeiXinApp)
      {
        str3 = ResourceKeys.axjp();
      }
      builder.AppendLine(str2 + str + str3);
    }

    private void GenerateFormUi(GenCodeUILanguageSet uiLanguageSet, GenCodeLanguageSet languageSet, PageViewModel page, SystemDataCache dataCache, String name, String fileDir)
    {
      this.GenerateUi(uiLanguageSet, languageSet, page, dataCache, name, fileDir, UiRenderKind.Mobile, new EditPageBuilder(), new FormPageGenerator(), new FormCssPage(), new DefaultCssWriter());
    }

    /// <summary>
    /// Looks up the sub-form links and tabs of the page's form and continues only when both lookups
    /// succeed and at least one link or tab exists. Each linked form that loads becomes a child
    /// model one index deeper. The child carries its fields, operates, relations, table and
    /// columns, and forms with RunAt 0 also get query conditions. Each child is added to the parent
    /// before LoadSubForms recurses into it, so nesting has no fixed depth limit.
    /// </summary>
    private static void LoadSubForms(PageViewModel page, SystemDataCache dataCache, ref StringBuilder errors)
    {
      String sourceTag = page.SourceTag();
      SysSetForm form = page.Form();
      SysSetSubForm subFormQuery = new SysSetSubForm();
      subFormQuery.SubFormCode = form.SNO;
      List<SysSetSubForm> subForms = null;
      if (BasicInstance<SetSubFormService>.Instance.QuerySubForms(sourceTag, subFormQuery, out subForms, ref errors))
      {
        page.AddConditions(subForms);
        SysSetFormTab formTab = new SysSetFormTab();
        formTab.FormSno = form.SNO;
        List<SysSetFormTab> formTabs;
        if (BasicInstance<SetFormTabService>.Instance.FetchRecord(sourceTag, formTab, out formTabs, ref errors) && (subForms.Count >= 1 || formTabs.Count >= 1))
        {
          page.AddConditions(formTabs);
          new TabGroupControl();
          foreach (SysSetSubForm current in subForms)
          {
            SysSetForm formQuery = new SysSetForm();
            formQuery.SNO = current.SubFormSNO;
            SysSetForm subForm;
            if (BasicInstance<SetFormService>.Instance.FetchRecord(sourceTag, formQuery, out subForm, ref errors))
            {
              PageViewModel child = new PageViewModel();
              child.TargetType(page.TargetType());
              child.index = page.index + 1;
              child.ParentPage(page);
              Dictionary<string, SysSetFormField> fieldMap;
              List<SysSetFormField> fields = new List<SysSetFormField>();
              if (!BasicInstance<FormFieldReader>.Instance.TryGetFormFields(subForm.SNO, out fieldMap, out fields, true, ref errors) && fieldMap.Count > 0)
              {
                return;
              }
              SysOperate sysOperate = new SysOperate();
              sysOperate.SetCode(subForm.SNO);
              List<SysOperate> operates;
              // Returning here leaves the whole method, so sub-forms later in the list are not
              // loaded.
              if (!BasicInstance<OperateService>.Instance.FetchRecord(sourceTag, sysOperate, out operates, ref errors))
              {
                return;
              }
              List<SysSetFormRelation> relations = dataCache.GetFormRelations(subForm.SNO);
              // Every sub-form must have form relations in the cache; otherwise generation stops
              // with an exception naming the sub-form.
              if (relations == null || relations.Count == 0)
              {
                throw new Exception(ResourceKeys.axet() + subForm.Name);
              }
              SysSetTable sysSetTable = null;
              SysSetTable tableQuery = new SysSetTable();
              tableQuery.SNO = subForm.SearchFilter;
              if (BasicInstance<SetTableService>.Instance.FetchRecord(sourceTag, tableQuery, out sysSetTable, ref errors))
              {
                BasicInstance<SetTableService>.Instance.InsertColumns(sourceTag, sysSetTable, ref errors);
              }
              subForm.SetTable(sysSetTable);
              // The link's DefaultValue holds a column SNO looked up among the parent's columns. A
              // missing column is allowed only for sub-forms with RunAt 0.
              current.Column = SysSetColumn.FindColumnBySNO(page.Columns(), current.DefaultValue);
              if (current.Column == null && subForm.RunAt != 0)
              {
                throw new Exception(ResourceKeys.axjq() + subForm.Name);
              }
              if (subForm.DesignType == DesignTypeEnum.OnLine)
              {
                // A sub-form with this specific name gets fixed list settings before its templates
                // are synced.
                if (subForm.Name == ResourceKeys.axjr())
                {
                  subForm.ListViewType = ListViewTypeEnum.pcEditTableMobiCustom;
                  subForm.AutoRowCellEdit = true;
                  subForm.IsSearchable = true;
                  subForm.UseMutiSelectOperates = true;
                }
                SysMaster master = null;
                PageBuilder.SyncSetFormTemplates(subForm, master, dataCache, dataCache.IsDebugMode);
              }
              child.Form(subForm);
              child.CurrentSubForm(current);
              child.FlowDefines(fieldMap);
              child.Table(sysSetTable);
              child.AddConditions(operates);
              child.AddConditions(fields);
              // A sub-form whose table lookup failed gets an empty column list instead of null.
              child.AddConditions(sysSetTable != null ? sysSetTable.ColumnList : new List<SysSetColumn>());
              child.CustomTitle(page.CustomTitle());
              child.TransType(page.TransType());
              child.ScriptBuilder(errors);
              child.SourceTag(sourceTag);
              child.AddConditions(relations);
              child.DataContext(dataCache);
              // Must run after the child's table and columns are set, because missing sub-columns
              // are resolved from the child.
              CodeGenerator.BindRelationColumns(relations, page, child);
              if (subForm.RunAt == 0)
              {
                List<SysSetCondition> conditions = new List<SysSetCondition>();
                CodeGenerator.AddRelationConditions(sourceTag, relations, conditions, ref errors);
                // Conditions cached under the sub-form's SNO are added after the relation-based
                // ones.
                if (dataCache.ConditionsByKey.ContainsKey(subForm.SNO))
                {
                  List<SysSetCondition> collection = dataCache.ConditionsByKey[subForm.SNO];
                  conditions.AddRange(collection);
                }
                child.AddConditions(conditions);
              }
              // The parent collects the relations of all its children, and the child is attached
              // before recursion so its own sub-forms hang under it.
              page.mainRelations.AddRange(relations);
              page.children.Add(child);
              CodeGenerator.LoadSubForms(child, dataCache, ref errors);
            }
          }
        }
      }
    }

    /// <summary>
    /// Fills only references that are still null. MainCol is looked up in the main page by
    /// SubColumnSno and SubCol in the sub page by JoinKey, so references set earlier are kept.
    /// </summary>
    private static void BindRelationColumns(List<SysSetFormRelation> relations, PageViewModel mainPage, PageViewModel subPage)
    {
      if (relations != null && relations.Count > 0)
      {
        foreach (SysSetFormRelation current in relations)
        {
          if (current.MainCol == null)
          {
            current.MainCol = mainPage.FindColumnBySno(current.SubColumnSno);
          }
          if (current.SubCol == null)
          {
            current.SubCol = subPage.FindColumnBySno(current.JoinKey);
          }
        }
      }
    }

    /// <summary>
    /// Attaches form and column data to the relations through the service first, because SubCol is
    /// read for every relation below and must be set by then. Each relation yields one Equal query
    /// condition at position 0 on SubCol, with SecondValue set to the JoinKey.
    /// </summary>
    internal static void AddRelationConditions(string sourceTag, List<SysSetFormRelation> relations, List<SysSetCondition> conditions, ref StringBuilder errors)
    {
      BasicInstance<SysSetFormRelationService>.Instance.AttachFormAndColumns(sourceTag, relations, ref errors);
      foreach (SysSetFormRelation current in relations)
      {
        SysSetCondition sysSetCondition = new SysSetCondition();
        sysSetCondition.SetColumnRef(current.SubCol);
        sysSetCondition.SecondValue = current.JoinKey;
        sysSetCondition.Name = current.SubCol.Name;
        sysSetCondition.SetPosition(0);
        sysSetCondition.RelationType = ConditionRelationType.Equal;
        sysSetCondition.SourceType = ParamSourceType.Query;
        // Scope is read from the condition's column name, so SetColumnRef must come first.
        sysSetCondition.Scope = sysSetCondition.GetColumnName();
        sysSetCondition.DataType = current.SubCol.DataType;
        conditions.Add(sysSetCondition);
      }
    }
  }
}
