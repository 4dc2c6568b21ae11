/*
 * Turns page template text into generated page source for several template engines (Vue, JFMaker,
 * NetMvc, Mako, TpPhp). RenderTemplate sets up a WriterContext with helper functions and, under
 * IsDebugMode, variables taken from the current HTTP items. It then either renders directly or
 * emits into a TemplateCodeWriter whose sub-template calls fill SubTemplates before WriteBody
 * writes the header, entries and footer. WriteTemplateBody wraps the page models written by
 * WriteContent with multi-page start and end text and an optional attachment head and body built
 * from the master config. WriteFile picks the file name, extension, BOM and Mako tag rewriting
 * before saving. CurrentOutput and SubTemplates are instance state shared across these calls, and
 * every CreateOutput call replaces CurrentOutput.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using CodeGen.Pages;
using Storage;
using ActionRoutes;
using App.Localization;
using Bindings;
using Services;
using Core;
using DataAccess2;
using Models;
using Containers;
using Core2;
using QuanoTec.ZmTemplate;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Formula;
using QuanoTec.Design;
using System.Linq;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.framework;
using DallaRen;
using Utilities;

namespace PageGeneration
{
    /// <summary>
    /// 自动生成的ZMC转译服务基类
    /// </summary>
    abstract class PageWriterBase : CodeWriterBase
    {
        /// <summary>
        /// 页面模板模型
        /// </summary>
        internal TemplateCodeWriter CurrentOutput;
        internal const string PageDataBeginMarker = "<!--page__data__begin-->";
        internal const string PageDataEndMarker = "<!--page__data__end-->";
        protected PageWriterBase() : base() { }

        /// <summary>
        /// Subclasses supply the key under which RenderTemplate looks up a per-item
        /// Dictionary&lt;string, object&gt; in the current HTTP items; the lookup only happens
        /// under IsDebugMode with IsSubsetEnabled true.
        /// </summary>
        internal abstract string CurrentItemKey();

        /// <summary>
        /// Returns the first argument unchanged and ignores the rest, or null for a null or empty
        /// argument array; for example Identity(5, "x") gives 5. RenderTemplate exposes it to
        /// templates as a variadic function.
        /// </summary>
        internal object Identity(params object[] args)
        {
            if (args != null && args.Length != 0)
            {
                return args[0];
            }
            return null;
        }

        /// <summary>
        /// HTML-encodes only the first argument through HttpUtility.HtmlEncode and ignores any
        /// others; a null or empty argument array gives null.
        /// </summary>
        internal object HtmlEncodeValue(params object[] args)
        {
            if (args != null && args.Length != 0)
            {
                return HttpUtility.HtmlEncode(args[0]);
            }
            return null;
        }

        #region  虚函数和抽象函数部分

        /// <summary>
        /// 服务代码中渲染UI语素
        /// </summary>
        internal string RenderTemplate(string c, List<TemplateValues> e)
        {
            // Every variable lives in the one engine variable set, so order matters: helper
            // functions first, then current-object values, then per-item data that cannot replace
            // keys already defined. Under IsDebugMode the result is the direct Render output;
            // otherwise the template is emitted into a fresh CurrentOutput and its body buffer is
            // returned.
            WriterContext engine = new WriterContext();
            engine.SetTrimText(false);//不缓存
            // The same flag selects both the variable setup below and which of the two rendering
            // paths runs at the end.
            bool useVue = ProjectContext().IsDebugMode;
            // The Quoter is registered on both paths but enabled only under IsDebugMode.
            Quoter dump = new Quoter();
            dump.IsEnabled = useVue;
            engine.GetVariables().Define(ResourceKeys.anip(), dump);
            engine.GetVariables().Define(ResourceKeys.benl(), new VariadicInvoker(this.Identity));
            engine.GetVariables().Define(ResourceKeys.benn(), new VariadicInvoker(this.HtmlEncodeValue));
            if (useVue)
            {
                // The current item is handled in two ways: a hash (HashObject or ZmHash)
                // contributes every key as a variable, while any other object only supplies the
                // Prop parameters listed in e.
                object c1 = HttpContextStatic.GetCurrentItem(ResourceKeys.ajbz());
                if (c1 != null)
                {
                    if (c1 is HashObject || c1 is ZmHash)
                    {
                        ZmHash ra = c1 as ZmHash;
                        // For a HashObject, ra is replaced by its GetHash result; a null hash
                        // defines nothing.
                        if (c1 is HashObject)
                        {
                            ra = (c1 as HashObject).GetHash();
                        }
                        if (ra != null)
                        {
                            // Each hash entry is defined under its own key, so template variable
                            // names must match the hash keys exactly.
                            foreach (string i1 in ra.Keys)
                            {
                                object i2 = ra[i1];
                                engine.GetVariables().Define(i1, i2);
                            }
                        }
                    }
                    else
                    {
                        object _tempCurObject = c1;
                        // A JsObject is first unwrapped by reading a member named by a
                        // ResourceKeys value; if that member is null, no parameter values are
                        // bound.
                        if (c1 is DallaRen.Native.JsObject)
                        {
                            _tempCurObject = TemplateMembers.GetMember(c1, ResourceKeys.btfh());
                        }
                        if (_tempCurObject != null)
                        {
                            //赋值参数
                            foreach (TemplateValues q in e)
                            {
                                // Only Prop parameters are bound, read from the member whose name
                                // is the parameter name with its first letter upper-cased; a
                                // parameter "title" reads member "Title" but is still defined as
                                // "title".
                                if (q.PropType == TemplatePropType.Prop)
                                {
                                    //取属性值
                                    object tmpPropParam = TemplateMembers.GetMember(_tempCurObject, CaseConverter.UpperFirstLetter(q.Name));
                                    engine.GetVariables().Define(q.Name, tmpPropParam);
                                }
                            }
                        }
                    }
                }
                // Per-item data comes from the key given by CurrentItemKey; a value that isn't a
                // Dictionary<string, object> is ignored.
                if (IsSubsetEnabled())
                {
                    Dictionary<string, object> _tempVueViewDat = HttpContextStatic.GetCurrentItem(CurrentItemKey()) as Dictionary<string, object>;
                    if (_tempVueViewDat != null)
                    {
                        foreach (string k1 in _tempVueViewDat.Keys)
                        {
                            object v1 = _tempVueViewDat[k1];
                            // Keys already registered are skipped when IsDefined reports them, so
                            // helpers and current-object values set above keep priority over this
                            // per-item data.
                            if (!engine.GetVariables().IsDefined(k1))
                            {
                                engine.GetVariables().Define(k1, v1);
                            }
                        }
                    }
                }
            }
            //单个独立Vue页面渲染
            CurrentOutput = CreateOutput();
            // The layout name is the full namespace joined with a ResourceKeys separator.
            string layout1 = FullNameSpace().JoinAll(ResourceKeys.ajsh());
            TemplateText vt = new TemplateText(engine, c);

            vt.GetContext().SetLayout(layout1);
            if (useVue)
            {
                // Partials are rendered through FormularForm.RenderScriptPage; the errors builder
                // is local, and whatever it collects is discarded.
                vt.GetContext().SetPartialRenderer(new ValueFormatter((node, name, current, values) =>
                {
                    StringBuilder errors = new StringBuilder();
                    return FormularForm.RenderScriptPage(ResourceKeys.akfh(), node.GetLayout(), name, current, values, ref errors);
                }));
                // A reference resolves to a ResourceKeys placeholder when the current HTTP item
                // under that key is a string, and to an empty string for any other value or for a
                // missing item.
                vt.GetContext().SetReferenceResolver(new StringResolver((node, key) =>
                {
                    if (HttpContextStatic.GetCurrentItem(key) is string)
                    {
                        return ResourceKeys.awys();
                    }
                    return string.Empty;
                }));
                vt.GetContext().SetCollectionResolver(new EnumerableResolver((node, value) =>
                {
                    IEnumerable items;
                    // ListInstance exposes its items directly, and any other value goes through
                    // TemplateMembers.Enumerate.
                    if (value is ListInstance)
                    {
                        items = (value as ListInstance).Items;
                    }
                    else
                    {
                        items = TemplateMembers.Enumerate(value);
                    }
                    return items;
                }));
                // Debug output comes straight from Render, so WriteBody and SubTemplates play no
                // part on this path.
                return vt.Render();
            }
            else
            {
                // In the non-Vue path, each sub-template node calls RegisterSubTemplate during
                // Emit. SubTemplates is therefore filled before WriteBody writes it out, so Emit
                // must run first.
                vt.GetContext().SetPartialRenderer(new ValueFormatter(this.RegisterSubTemplate));
                vt.Emit(engine, CurrentOutput);
                this.WriteBody(CurrentOutput);
                // WriteBody sends the header to Writer(), so the returned string holds only the
                // body buffer.
                return CurrentOutput.body.ToString();
            }
        }
        protected virtual TemplateCodeWriter CreateOutput()
        {
            // SinglePage generation always uses Vue whatever ResolveTemplateEngine says; the
            // writer is built for that engine's language and stored in CurrentOutput, dropping the
            // previous one.
            TemplateEngine engineType = ResolveTemplateEngine;
            if (GenerateType() == QuanoTec.Sys.Model.GenerateTypeEnum.SinglePage)
            {
                engineType = TemplateEngine.Vue;
            }
            TemplateCodeWriter _tempocc = new TemplateCodeWriter(TemplateCodeWriter.LanguageOf(engineType), engineType);
            CurrentOutput = _tempocc;
            return CurrentOutput;
        }
        /// <summary>
        /// 子类重载
        /// </summary>
        virtual internal string DefaultSuffix()
        {
            // WriteBody passes this value as the pageRouteName argument of AddFileEntry; it stays
            // null unless a subclass overrides it.
            return null;
        }

        protected virtual void WriteBody(TemplateCodeWriter c)
        {
            // Writes only outside IsDebugMode and outside SinglePage generation. Order: class
            // declaration, then sub-template entries for Vue, then the header is copied to
            // Writer() and cleared so a later call does not write it again, then the footer.
            if (!ProjectContext().IsDebugMode && GenerateType() != QuanoTec.Sys.Model.GenerateTypeEnum.SinglePage)
            {
                //不分离,或是分离总页面时
                //构建Vue对象
                string modelName = FileBaseName(), curPageName = this.GetRootSubNamespace().JoinAll(ResourceKeys.aige());
                AddFileEntry(c, modelName, curPageName, DefaultSuffix());
                if (ResolveTemplateEngine == TemplateEngine.Vue)
                {
                    WriteSubTemplates(c);
                }
                Writer().WriteString(c.header.ToString());
                c.header.Clear();
                Writer().WriteLine();
                WriteTemplateFooter(Writer());
            }
        }

        internal virtual void AddSubTemplate(string pageUrl, string pageDir, string pageId, string pageRouteName)
        {
            // Registers the path with the language set, then records the built name under the
            // route name; Dictionary.Add throws ArgumentException if the same route name is
            // registered twice.
            LanguageSet().RegisterPathEntry(IsTreePage(), IsMultiRowPage(), pageUrl, pageDir, pageId, pageRouteName);
            SubTemplates.Add(pageRouteName, BuildTemplateName(pageUrl, pageDir, pageId, pageRouteName));
        }
        /// <summary>
        /// Filled by AddSubTemplate while the non-debug path emits, and read by WriteSubTemplates.
        /// Nothing in this class clears it, so entries remain for later calls on the same instance.
        /// </summary>
        internal Dictionary<string, string> SubTemplates = new Dictionary<string, string>();
        void WriteSubTemplates(TemplateCodeWriter c)
        {
            // Each entry adds one header line: a ResourceKeys prefix, the template name, a
            // separator, the route-name key and a suffix, in the dictionary's enumeration order.
            foreach (string w in SubTemplates.Keys)
            {
                c.header.AppendLine();
                c.header.Append(ResourceKeys.btfi() + SubTemplates[w] + ResourceKeys.btfj() + w + ResourceKeys.btfk());
            }
        }
        internal virtual string BuildTemplateName(string pageUrl, string pageDir, string pageId, string pageRouteName)
        {
            // For parts u, d, i, r the result is prefix + u + sep + d + sep + i + sep + r, with
            // sep the same ResourceKeys value each time.
            return ResourceKeys.bemq() + pageUrl + ResourceKeys.ajsh() + pageDir + ResourceKeys.ajsh() + pageId + ResourceKeys.ajsh() + pageRouteName;
        }
        /// <summary>
        /// vue渲染
        /// </summary>
        internal virtual void AddFileEntry(TemplateCodeWriter c, string modelName, string curPageName, string pageRouteName)
        {
            // The declaration uses the master config's Name, so GetMasterConfig must return a
            // non-null value when WriteBody runs.
            c.WriteClassDeclaration(modelName, curPageName, pageRouteName, GetMasterConfig().Name);
        }
        internal virtual void WriteTemplateFooter(UiTransWriter c)
        {
            // Each engine gets its own closing text; NetMvc also writes the parameter declarations
            // from GetTemplateParams between its two strings, and any other engine, such as TpPhp,
            // gets no footer.
            if (ResolveTemplateEngine == TemplateEngine.Vue)
            {
                c.WriteLine();
                c.WriteString(ResourceKeys.btfl());
                c.WriteLine();
            }
            else if (ResolveTemplateEngine == TemplateEngine.JFMaker)
            {
                c.WriteLine();
                c.WriteString(ResourceKeys.btfm());
                c.WriteLine();
            }
            else if (ResolveTemplateEngine == TemplateEngine.NetMvc)
            {
                c.WriteLine();
                c.WriteString(ResourceKeys.bejm());
                WriteTemplateParams(c, GetTemplateParams());
                c.WriteLine();
                c.WriteString(ResourceKeys.axvw());
                c.WriteLine();
            }
            else if (ResolveTemplateEngine == TemplateEngine.Mako)
            {
                c.WriteLine();
                c.WriteString(ResourceKeys.btfn());
                c.WriteLine();
            }
        }
        internal override void OnWriting(UiTransWriter c)
        {
            // Writes a new line and an engine-specific opening for Vue, JFMaker and Mako; NetMvc
            // and TpPhp get nothing here.
            if (ResolveTemplateEngine == TemplateEngine.Vue)
            {
                c.WriteLine();
                c.WriteString(ResourceKeys.btfo());
            }
            else if (ResolveTemplateEngine == TemplateEngine.JFMaker)
            {
                c.WriteLine();
                c.WriteString(ResourceKeys.btfp());
            }
            else if (ResolveTemplateEngine == TemplateEngine.Mako)
            {
                c.WriteLine();
                c.WriteString(ResourceKeys.btfq());
            }
        }
        internal virtual List<TemplateValues> GetTemplateParams()
        {
            // Empty by default, so the NetMvc footer declares no parameters unless a subclass
            // supplies them.
            return new List<TemplateValues>();
        }
        virtual internal void WriteTemplateBody(string model)
        {
            // Both parts start as the same ResourceKeys value and are written only when
            // TryBuildAttachment succeeds.
            string attachHead = ResourceKeys.ahpr(), attachBody = ResourceKeys.ahpr();
            bool needAttach = false;
            if (PageDefinition() != null)
            {
                // Attachments are tried only for Form and Report targets.
                if (PageDefinition().TargetType() == QuanoTec.Sys.Model.MenuTargetType.Form || PageDefinition().TargetType() == QuanoTec.Sys.Model.MenuTargetType.Report)
                {
                    needAttach = TryBuildAttachment(ref attachHead, ref attachBody);
                }
            }
            // The head and body bracket the page content, and all of it sits between the
            // multi-page start and end text.
            WriteMultiPageStart(Writer());
            if (needAttach)
            {
                Writer().WriteString(attachHead);
            }
            //生成窗体页面模板代码
            WriteContent(model);
            if (needAttach)
            {
                Writer().WriteString(attachBody);
            }
            WriteMultiPageEnd(Writer());
        }
        virtual internal void WriteContent(string c)
        {
            OutPutWriter curWriter = Writer();
            LanguageType languageType = ScriptLanguage();
            // For React HTML with a page definition in the two multi-page modes, output goes to a
            // fresh writer installed through SetOutputWriter.
            if (ScriptLanguage() == LanguageType.WebReactHtml && PageDefinition() != null)
            {
                if (GenerateType() == QuanoTec.Sys.Model.GenerateTypeEnum.MutiPage || GenerateType() == QuanoTec.Sys.Model.GenerateTypeEnum.MutiPageNoVue)
                {
                    curWriter = CreateWriter(); //模板开始部分
                    this.SetOutputWriter(curWriter);//引用部分需要重新写
                }
            }
            else if (ScriptLanguage() == LanguageType.WebReactHtml && PageDefinition() == null) 
            {
                // Without a page definition, React HTML models are rendered as Vue HTML instead.
                languageType = LanguageType.WebVueHtml;
            }
            WriteModels(c, PageDefinition(), this, curWriter, languageType, ResolveTemplateEngine, LanguageSet().ExtraValues);
        }

        internal void WriteModels(string c, PageViewModel e, CodeWriterBase i, OutPutWriter l, LanguageType n, TemplateEngine o, Dictionary<string, string> p)
        {
            // Parses c into a flat model list in document order; raw text is copied unchanged and
            // every other model goes through RenderTo with the given language, engine and
            // replacement values.
            HtmlModelParser engine = new HtmlModelParser();
            //添加模板子语素
            List<BaseModel> items = new List<BaseModel>();
            engine.ParseHtml(c, items, e, i);

            foreach (BaseModel item in items)
            {
                //如果不是元模板标记语素
                if (item is RawText)
                {
                    l.WriteString(((RawText)item).GetText());
                }
                else
                {
                    this.RenderTo(l, item, n, o, p);
                }
            }
        }
        /// <summary>
        /// 在正文语素之后生成代码
        /// </summary>
        internal virtual void WriteMultiPageEnd(UiTransWriter c)
        {
            // Uses the same conditions as WriteMultiPageStart (non-Vue, MutiPage, subset off, page
            // definition present), so start and end text are written as a pair.
            if (ResolveTemplateEngine != TemplateEngine.Vue && GenerateType() == QuanoTec.Sys.Model.GenerateTypeEnum.MutiPage)
            {
                if (!IsSubsetEnabled() && PageDefinition() != null)
                {
                    // React HTML gets one closing string; other languages get a new line followed
                    // by a different one.
                    if (this.ScriptLanguage() == LanguageType.WebReactHtml)
                    {
                        this.Writer().WriteString(ResourceKeys.aysl());
                    }
                    else
                    {
                        this.Writer().WriteLine();
                        Writer().WriteString(ResourceKeys.btfr());
                    }
                }
            }
        }
        internal virtual void WriteMultiPageStart(UiTransWriter c)
        {
            if (ResolveTemplateEngine != TemplateEngine.Vue)
            {
                if (GenerateType() == QuanoTec.Sys.Model.GenerateTypeEnum.MutiPage)
                {
                    if (!IsSubsetEnabled() && PageDefinition() != null)
                    {
                        Writer().WriteLine();
                        // PageDefinition() is checked above, since TargetName is read from it.
                        string jsShortQueryMark = this.CreateNamespace(RootNamespaceName(), BaseNamespace(), PageDefinition().TargetName(), FileBaseName()).JoinAll(ResourceKeys.akgy());
                        string bodyPrefix = ResourceKeys.btfs();
                        // originStr is the mark, a separator and the mark again; React HTML
                        // appends a further piece and swaps the body prefix.
                        string originStr = jsShortQueryMark + ResourceKeys.btft() + jsShortQueryMark;
                        if (ScriptLanguage() == LanguageType.WebReactHtml)
                        {
                            bodyPrefix = ResourceKeys.btfu();
                            originStr = originStr + ResourceKeys.btfv();
                        }
                        Writer().WriteString(bodyPrefix + ResourceKeys.btfw() + jsShortQueryMark + ResourceKeys.btfx() + originStr + ResourceKeys.btfy() + jsShortQueryMark + ResourceKeys.aysi());
                    }
                }
            }
        }

        internal override string GetOutputFolder()
        {
            // Non-Vue engines outside SinglePage write into the language set's CodeName folder;
            // everything else uses the base folder.
            if (ResolveTemplateEngine != TemplateEngine.Vue && GenerateType() != QuanoTec.Sys.Model.GenerateTypeEnum.SinglePage)
            {
                return LanguageSet().CodeName;
            }
            return base.GetOutputFolder();
        }

        virtual internal ZmNameSpace DefaultNameSpace()
        {
            return ProjectContext().GetNamespaceRule().NewSelfNameSpace(RootNamespaceName(), BaseNamespace(), SubNamespace());
        }
        /// <summary>
        /// 相对项目根目录的全路径
        /// </summary>
        virtual internal ZmNameSpace FullNameSpace()
        {
            // Tree pages wrap AppName in a ResourceKeys value on both sides, and an empty or null
            // BaseNamespace is replaced by the category code wrapped the same way.
            return ProjectContext().GetNamespaceRule().NewSelfNameSpace(
                   IsTreePage() ? ResourceKeys.ajsf() + AppName() + ResourceKeys.ajsf() : AppName(),
                   string.IsNullOrEmpty(BaseNamespace()) ? ResourceKeys.ajsf() + CategoryCodeOrDefault() + ResourceKeys.ajsf() : BaseNamespace(),
                   SubNamespace()
                );
        }

        /// <summary>
        /// 相对项目根目录的全路径,重载
        /// </summary>
        internal override ZmNameSpace GetRootSubNamespace()
        {
            if (PageDefinition() != null)
            {
                // Only the two multi-page modes with a page definition get the engine-specific
                // paths below.
                if (GenerateType() == QuanoTec.Sys.Model.GenerateTypeEnum.MutiPage || GenerateType() == QuanoTec.Sys.Model.GenerateTypeEnum.MutiPageNoVue)
                {
                    if (ResolveTemplateEngine == TemplateEngine.NetMvc)
                    {
                        // When JoinNotEmpty of the root and base names gives an empty string, the
                        // leading segment is replaced by another ResourceKeys value.
                        string headSpace = ResourceKeys.boez();
                        string viewSubDir = ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsf(), RootNamespaceName(), BaseNamespace());
                        if (string.IsNullOrEmpty(viewSubDir))
                        {
                            headSpace = ResourceKeys.ahpr();
                        }
                        return ProjectContext().GetNamespaceRule().NewSelfNameSpace(headSpace, viewSubDir, ResourceKeys.auqu(), PageDefinition().TargetName());
                    }
                    else if (ResolveTemplateEngine == TemplateEngine.TpPhp)
                    {
                        // With no root name but a base name, the base takes the root's slot;
                        // otherwise both appear around a fixed segment. The target name is
                        // normalized with underscores in both cases.
                        if (string.IsNullOrEmpty(RootNamespaceName()) && !string.IsNullOrEmpty(BaseNamespace()))
                        {
                            return ProjectContext().GetNamespaceRule().NewSelfNameSpace(ResourceKeys.aklv(), BaseNamespace(), ResourceKeys.ausv(), CaseConverter.NormalizeWithUnderscore(PageDefinition().TargetName()));
                        }
                        else
                        {
                            return ProjectContext().GetNamespaceRule().NewSelfNameSpace(ResourceKeys.aklv(), RootNamespaceName(), ResourceKeys.ausv(), BaseNamespace(), CaseConverter.NormalizeWithUnderscore(PageDefinition().TargetName()));
                        }
                    }
                    else if (ResolveTemplateEngine == TemplateEngine.JFMaker)
                    {
                        // JFMaker paths start with two fixed ResourceKeys segments before the
                        // root, base and target names.
                        return ProjectContext().GetNamespaceRule().NewSelfNameSpace(ResourceKeys.aufh(), ResourceKeys.aqtc(), RootNamespaceName(), BaseNamespace(), PageDefinition().TargetName());
                    }
                    else
                    {
                        return this.GetRootSubNamespace();
                    }
                }
            }
            return this.GetRootSubNamespace();
        }

        /// <summary>
        /// 生成之后执行
        /// </summary>
        internal override void WriteFile(string c)
        {
            if (ResolveTemplateEngine != TemplateEngine.Vue && GenerateType() != QuanoTec.Sys.Model.GenerateTypeEnum.SinglePage)
            {
                // CreateOutput is called only to get the extensions, and it sets CurrentOutput as
                // a side effect.
                if (CurrentOutput == null)
                {
                    CreateOutput();
                }
                // FallbackExtension is used unless the subset mode is on, which uses Extension.
                string fileExt = CurrentOutput.FallbackExtension;
                if (IsSubsetEnabled())
                {
                    fileExt = CurrentOutput.Extension;
                }
                string fileName = FileBaseName();
                if (ResolveTemplateEngine == TemplateEngine.TpPhp)
                {
                    // TpPhp file names are normalized with underscores, matching the TpPhp folder
                    // naming in GetRootSubNamespace.
                    fileName = CaseConverter.NormalizeWithUnderscore(FileBaseName());
                }
                string filePath = Path.Combine(c, fileName + fileExt);
                string outStr = Writer().ToString();
                // The BOM choice starts from whether the writer is for a dynamic language.
                bool isUtf8WithBom = Writer().IsDynamicLanguage();
                //这两种模版引擎无需BOM头
                if (ResolveTemplateEngine == TemplateEngine.JFMaker || ResolveTemplateEngine == TemplateEngine.TpPhp)
                {
                    isUtf8WithBom = false;
                }
                // Runs for every engine but only changes the text for Mako.
                outStr = ReplaceMakoTags(outStr);
                this.WriteTextFile(filePath, outStr, isUtf8WithBom);
                if (ResolveTemplateEngine == TemplateEngine.NetMvc)
                {
                    // When folder c contains both ResourceKeys segments, an import file is copied
                    // from the output folder's view subfolder into c's parent folder, and only if
                    // the parent lacks it and the source exists, so an existing file is never
                    // overwritten.
                    if (c.Contains(ResourceKeys.auqu()) && c.Contains(ResourceKeys.boez()))
                    {
                        DirectoryInfo parentInfo = Directory.GetParent(c);
                        string viewImportHtmlName = ResourceKeys.auqv();
                        string viewImportHtmlPath = Path.Combine(parentInfo.FullName, viewImportHtmlName);
                        if (!File.Exists(viewImportHtmlPath))
                        {
                            string srcImportHtmlPath = Path.Combine(this.GetOutputFolder(), ResourceKeys.auqu(), viewImportHtmlName);
                            if (File.Exists(srcImportHtmlPath))
                            {
                                File.Copy(srcImportHtmlPath, viewImportHtmlPath);
                            }
                        }
                    }
                }
            }
            else
            {
                base.WriteFile(c);
            }
        }

        virtual internal string ReplaceMakoTags(string outStr)
        {
            // The order of the five replacements matters: the first two move the aqcf and aqcg
            // tokens to other text before the next two map the bekb and bekc tokens onto those
            // same tokens. Swapping the pairs would rewrite the newly produced tokens.
            if (ResolveTemplateEngine == TemplateEngine.Mako)
            {
                outStr = outStr.Replace(ResourceKeys.aqcf(), ResourceKeys.btfz());
                outStr = outStr.Replace(ResourceKeys.aqcg(), ResourceKeys.btga());
                outStr = outStr.Replace(ResourceKeys.bekb(), ResourceKeys.aqcf());
                outStr = outStr.Replace(ResourceKeys.bekc(), ResourceKeys.aqcg());
                outStr = outStr.Replace(ResourceKeys.bene(), ResourceKeys.aiww());
            }
            return outStr;
        }

        virtual internal void WriteTemplateParams(UiTransWriter c, List<TemplateValues> e)
        {
            // Each parameter becomes a declaration written in order: a new line, the typed name, a
            // separator, a value expression and a semicolon.
            foreach (TemplateValues param in e)
            {
                string curObj = c.GetVariable(ResourceKeys.ajbz());
                string formatProp = c.NormalizeTypeName(param.GetTemplateName());
                string varName = c.GetVariable(param.Name);
                //判断sandbox
                string sandBoxCurObj = c.MapToLanguageType(param.GetTemplateName());

                //元素添加运行沙盒，解析字典表不用解析沙盒
                if (!string.IsNullOrEmpty(formatProp))
                {
                    // Within a non-empty type name, one ResourceKeys value is replaced by another
                    // before the declaration is written.
                    formatProp = formatProp.Replace(ResourceKeys.bkui(), ResourceKeys.ajaz());
                }
                c.WriteLine();
                c.WriteTypedDeclaration(varName, formatProp);
                c.WriteTypeSeparator();
                // Param values are written as a string wrapping the name. Hash values use a
                // qualified call on the mapped type, with a suffix added when the template name
                // contains '.' and the mapped type equals a given ResourceKeys value. Anything
                // else reads the property whose name is the parameter name with its first letter
                // upper-cased.
                if (param.ParamType == TemplateParamType.Param)
                {
                    c.WriteString(ResourceKeys.btgb() + param.Name + ResourceKeys.btgc());
                }
                //如果是键值读取
                else if (param.PropType == TemplatePropType.Hash)
                {
                    c.WriteQualifiedCall(sandBoxCurObj, new ParamInfo[] { new ParamInfo(param.Name, true) }, curObj, false);
                    if (param.GetTemplateName().Contains('.') && sandBoxCurObj == ResourceKeys.benf())
                    {
                        c.WriteString(ResourceKeys.btgd() + formatProp);
                    }
                }
                else
                {
                    c.WriteKeyValue(curObj, CaseConverter.UpperFirstLetter(param.Name));
                }
                c.WriteSemicolon();
            }
        }
        virtual protected RootScrollerType RootScroller()
        {
            // Passed to BuildMasterPageCode; subclasses can override it to change the master page
            // layout.
            return RootScrollerType.Default;
        }

        private bool TryBuildAttachment(ref string attachHead, ref string attachBody)
        {
            // Succeeds only outside IsDebugMode, for non-web language sets, with a master config
            // whose code contains the placeholder. The code is rendered into a new output from
            // CreateOutput, which also replaces CurrentOutput.
            string autoAttachPlaceHolder = ResourceKeys.awys();
            if (!ProjectContext().IsDebugMode && !LanguageSet().IsWebBased)
            {
                SysMaster targetMenu = GetMasterConfig();
                if (targetMenu != null)
                {
                    string pageRef = ResourceKeys.ahpr();
                    string jsContent = PageBuilder.BuildMasterPageCode(targetMenu, AppName(), RootScroller(), ref pageRef);
                    if (jsContent.Contains(autoAttachPlaceHolder))
                    {
                        SetNamePath(pageRef);
                        string jsConvert = PreCompiler.Preprocess(jsContent, ScriptLanguage());
                        TemplateCodeWriter attachRender = CreateOutput();
                        WriteModels(jsConvert, PageDefinition(), this, attachRender, ScriptLanguage(), ResolveTemplateEngine, LanguageSet().ExtraValues);
                        // Split on the placeholder: text before it is the head and text after it
                        // is the body; "A ph B ph C" gives head "A" and body "B", and "C" is
                        // dropped.
                        string[] bodyVale = attachRender.ToString().Split(new string[] { autoAttachPlaceHolder }, StringSplitOptions.None);
                        attachHead = bodyVale[0];
                        if (bodyVale.Length > 1)
                        {
                            attachBody = bodyVale[1];
                        }
                        // Replacement values are merged only after a successful build.
                        MergeReplacements(targetMenu.ExtraJson2, LanguageSet().ExtraValues);
                        return true;
                    }
                }
            }
            return false;
        }


        private void MergeReplacements(string jsFileData, Dictionary<string, string> dic)
        {
            //替换js代码引用
            JsonSettings op = JsonSettings.FromJson(jsFileData);
            // Adds each default value whose key is missing from dic; keys already present keep
            // their values.
            foreach (string k in op.DefaultValues.Keys)
            {
                if (!dic.ContainsKey(k))
                {
                    dic.Add(k, op.DefaultValues[k]);
                }
            }
        }

        virtual internal void ExtractPageData(ref string c)
        {
            string autoAttachPlaceHolder = ResourceKeys.awys();
            // Uses the same guard as TryBuildAttachment, but puts c into the master page code
            // through ReplacePlaceholder instead of splitting it.
            if (!ProjectContext().IsDebugMode && !LanguageSet().IsWebBased)
            {
                SysMaster targetMenu = GetMasterConfig();
                if (targetMenu != null)
                {
                    string pageRef = ResourceKeys.ahpr();
                    string jsContent = PageBuilder.BuildMasterPageCode(targetMenu, AppName(), RootScroller(), ref pageRef);
                    if (jsContent.Contains(autoAttachPlaceHolder))
                    {
                        SetNamePath(pageRef);
                        string jsConvert = PreCompiler.Preprocess(jsContent, ScriptLanguage());
                        //替换渲染的h5代码
                        c = PageBuilder.ReplacePlaceholder(jsConvert, c);
                        MergeReplacements(targetMenu.ExtraJson2, LanguageSet().ExtraValues);
                        if (LanguageSet().TargetType == TransType.WinVue || LanguageSet().TargetType == TransType.MobiVue)
                        {
                            // For WinVue and MobiVue, c is cut to the text between the first start
                            // marker and the first end marker; if either is missing, or the end
                            // comes before the start, c keeps the full replaced text.
                            int cs = c.IndexOf(ResourceKeys.btge());
                            int cs2 = c.IndexOf(ResourceKeys.btgf());
                            if (cs >= 0 && cs2 > cs)
                            {
                                // For "xx<S>body<E>" with start "<S>" at 2 and end at 9, this
                                // takes Substring(5, 9 - 2 - 3 = 4), which is "body".
                                c = c.Substring(cs + ResourceKeys.btge().Length, cs2 - cs - ResourceKeys.btge().Length);
                            }
                        }
                    }
                }
            }
        }

        private string RegisterSubTemplate(DataNode node, string name, object current, Dictionary<string, object> values)
        {
            // Used as the partial renderer on the non-debug path. It reads four values by
            // ResourceKeys keys, so a missing key throws KeyNotFoundException, and the partial's
            // output becomes a fixed ResourceKeys value.
            AddSubTemplate(values[ResourceKeys.apfn()].ToString(), values[ResourceKeys.apfm()].ToString(), values[ResourceKeys.apfp()].ToString(), values[ResourceKeys.apfo()].ToString());
            return ResourceKeys.ahpr();
        }
        #endregion
    }
}
