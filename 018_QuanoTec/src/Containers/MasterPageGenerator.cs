/*
 * Builds the output page for a master page. It preprocesses the source named by the page name and
 * fills in template placeholder tokens. It then renders the master's child items and splices
 * optional head and foot code into the writer body. InitializeWriter drives all of this, so
 * SetMaster and SetPageName must be called before it. The resolved template engine decides the
 * footer text, the trailing text added by OnWriting, and the directory WriteFile targets. For
 * TpPhp, one copy of the page is written per distinct module path read from table rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using ActionRoutes;
using Core;
using PageGeneration;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using QuanoTec.ZmTemplate;
using ResourceKeys = Core2.ResourceKeys;

namespace Containers;

internal class MasterPageGenerator : PageWriterBase {
    internal const string HeadTopMarker = "<!--sys_page__head__top-->";
    internal const string HeadBottomMarker = "<!--sys_page__head__bottom-->";
    internal const string MasterInfoMarker = "/*--sys__set__master__info--*/";
    /// <summary>
    /// Source of the name used for the file base name and item key, plus child items, generate
    /// type, master type, view path and serial number. Nearly every method reads it, so it must be
    /// set first.
    /// </summary>
    private SysMaster master;
    private string pageHeadCode;
    private string pageFootCode;
    private string pageName;

    internal SysMaster GetMaster() {
        return this.master;
    }

    internal void SetMaster(SysMaster value) {
        this.master = value;
    }

    /// <summary>
    /// Reads through GetMaster, so this fails if no master has been set.
    /// </summary>
    internal override string CurrentItemKey() {
        return this.GetMaster().Name;
    }

    /// <summary>
    /// Base initialization runs before the file base name is set and the page is built, so the
    /// writer exists by the time BuildPage writes into it.
    /// </summary>
    internal override void InitializeWriter() {
        base.InitializeWriter();
        this.SetFileBaseName(this.GetMaster().Name);
        this.BuildPage();
    }

    private void BuildPage() {
        // The page name and the script language together select and preprocess the raw page
        // source; a null page name is passed through unchanged.
        string html = PreCompiler.Preprocess(this.GetPageName(), this.ScriptLanguage());

        html = this.ApplyTemplateTags(html);

        if (this.LanguageSet().TargetType == TransType.WinVue ||
            this.LanguageSet().TargetType == TransType.MobiVue)
        {
            //Vue不独立JS，替换后面加载外部js的内容
            int posS = html.IndexOf(ResourceKeys.btge());
            // Cuts everything from the start of the first marker through the end of the second.
            // For example, start at 100, end marker at 150 with length 10 gives Remove(100, 60),
            // deleting characters 100 to 159.
            int posE = html.IndexOf(ResourceKeys.btgf());
            // If either marker is missing, or the end marker comes before the start, the html is
            // left untouched.
            if (posS >= 0 && posE > posS)
            {
                html = html.Remove(posS, posE - posS + ResourceKeys.btgf().Length);
            }
        }
        
        // Child items of the master are rendered into the template after the token substitution,
        // so replaced tokens are already plain text at this point.
        html = this.RenderTemplate(html, this.GetMaster().GetChildItems());
        
        // The body is written before head and foot code are assembled, because that code is later
        // inserted into the body text.
        this.WriteTemplateBody(html);

        // A separate writer in the same language collects head code followed by foot code, so head
        // always precedes foot in the inserted block.
        UiTransWriter sb = new UiTransWriter(
            this.Writer().Language);
        this.WritePageHeadCode(sb);

        this.WritePageFootCode(sb);

        string insertPrevCode = sb.ToString();
        if (!string.IsNullOrEmpty(insertPrevCode))
        {
            String template = this.Writer().body.ToString();
            // Uses a strict greater-than-zero test, so a marker at position 0 is treated like a
            // missing marker and the block is appended at the end instead.
            if (template.IndexOf(ResourceKeys.angy()) > 0)
            {
                this.Writer().body.Insert(template.IndexOf(ResourceKeys.angy()),
                    insertPrevCode);
            }
            else
            {
                this.Writer().WriteString(insertPrevCode);
            }
        }

        // Runs last so that any JFMaker trailing text follows both the body and the inserted head
        // and foot code.
        this.OnWriting(this.Writer());
    }
    
    /// <summary>
    /// Only web-based and Vue targets get token substitution; every other target returns the
    /// preprocessed html unchanged.
    /// </summary>
    private string ApplyTemplateTags(string html){
        
        if (this.LanguageSet().IsWebBased ||
            this.LanguageSet().TargetType == TransType.WinVue ||
            this.LanguageSet().TargetType == TransType.MobiVue)
        {
            var content = html;
            
            // Each substitution runs only when its token is present, and Replace changes every
            // occurrence of it.
            if (content.Contains(ResourceKeys.bvtk()))
            {
                string contextPath = this.ProjectContext().GetThemeName();
                string monitor = ResourceKeys.ahpr();
                // The alternative monitor text is used only when the project is in debug mode and
                // request monitoring is switched on; either flag off keeps the default.
                if (this.ProjectContext().IsDebugMode && AppEnvironment.CurRequestMonitor)
                {
                    monitor = ResourceKeys.bvtl();
                }
                content = content.Replace(ResourceKeys.bvtk(),
                    ResourceKeys.bvtm() + contextPath + ResourceKeys.bvtn() + monitor + ResourceKeys.aizp());
            }

            if (content.Contains(ResourceKeys.bvto()))
            {
                // The custom resource loaders are generated first, and a fixed suffix is appended
                // before the whole script replaces the token.
                string script = this.BuildCustomResourceScript();
                script += ResourceKeys.bvtp();
                content = content.Replace(ResourceKeys.bvto(), script);
            }

            if (content.Contains(ResourceKeys.bvtq()))
            {
                // SinglePage masters pick one fragment and all other generate types pick the
                // other. The master type's enum name is lowercased into the result.
                content = content.Replace(ResourceKeys.bvtq(),
                    ResourceKeys.bvtr() +
                    (this.GetMaster().GenerateType == GenerateTypeEnum.SinglePage ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) +
                    ResourceKeys.bvts() +
                    this.GetMaster().MasterType.ToString().ToLower() +
                    ResourceKeys.bvtt());
            }
            
            return content;
        }
        
        return html;
    }
    
    /**
     * 插入字体css等
     * @return
     */
    private string BuildCustomResourceScript()
    {
        // Loaders are emitted in a fixed order: fonts, then CSS, then JS. Each loader goes through
        // AppendStyleLoader or AppendJsLoader, which adds a leading line.
        StringBuilder sb = new StringBuilder();
        foreach (string fontF in LoadGenData.GetCustomFontFilePathNamesRunTime())
        {
            AppendStyleLoader(sb, ResourceKeys.apwx() + fontF + ResourceKeys.ajma());
        }
        
        var wj_css = LoadGenData.GetCustomCssFilePathNamesRunTime();
        foreach (string file in wj_css.Keys)
        {
            // In debug mode a CSS entry also embeds both values of its tuple; otherwise only the
            // file path is used.
            if (this.ProjectContext().IsDebugMode)
            {
                AppendStyleLoader(sb, ResourceKeys.bvtu() + file + ResourceKeys.bvtv() +
                              wj_css[file].Item1 +
                              ResourceKeys.bvtw() + wj_css[file].Item2.ToString());    
            }
            else
            {
                AppendStyleLoader(sb, ResourceKeys.apwx() + file + ResourceKeys.ajma());
            }
        }

        var wj_js = LoadGenData.GetCustomJsFilePathNamesRunTime();
        foreach (string file in wj_js.Keys)
        {
            // Same debug rule as for CSS, but with JS wrappers.
            if (this.ProjectContext().IsDebugMode)
            {
                AppendJsLoader(sb, ResourceKeys.bvtx() + file + ResourceKeys.bvtv() +
                              wj_js[file].Item1 +
                              ResourceKeys.bvtw() + wj_js[file].Item2.ToString());    
            }
            else
            {
                AppendJsLoader(sb, ResourceKeys.apwr() + file + ResourceKeys.ajnl());
            }
        }
        
        sb.AppendLine(ResourceKeys.ahpr());
        
        return sb.ToString();
    }
    /// <summary>
    /// Every loader takes two lines: a separator line, then the content between opening and closing
    /// wrappers.
    /// </summary>
    private void AppendJsLoader(StringBuilder sb, string content)
    {
        sb.AppendLine(ResourceKeys.ahpr());
        sb.AppendLine(ResourceKeys.bvty() + content + ResourceKeys.bvtz());
    }
    private void AppendStyleLoader(StringBuilder sb, string content)
    {
        sb.AppendLine(ResourceKeys.ahpr());
        sb.AppendLine(ResourceKeys.bvua() + content + ResourceKeys.bvub());
    }

    internal string GetPageHeadCode() {
        return this.pageHeadCode;
    }
    internal void SetPageHeadCode(string value) {
        this.pageHeadCode = value;
    }
    
    /// <summary>
    /// Nothing is written when head code is null or empty; otherwise the code sits on its own line
    /// between an opening and a closing fragment.
    /// </summary>
    private void WritePageHeadCode(UiTransWriter sb)
    {
        if (!string.IsNullOrEmpty(this.GetPageHeadCode()))
        {
            sb.WriteString(ResourceKeys.angv());
            sb.WriteLine();
            sb.WriteString(this.GetPageHeadCode());
            sb.WriteLine();
            sb.WriteString(ResourceKeys.axiq());
        }
    }

    internal string GetPageFootCode() {
        return this.pageFootCode;
    }
    internal void SetPageFootCode(string value) {
        this.pageFootCode = value;
    }
    
    /// <summary>
    /// Mirrors WritePageHeadCode, with its own opening and closing fragments around the foot code.
    /// </summary>
    private void WritePageFootCode(UiTransWriter sb)
    {
        if (!string.IsNullOrEmpty(this.GetPageFootCode()))
        {
            sb.WriteString(ResourceKeys.axis());
            sb.WriteLine();
            sb.WriteString(this.GetPageFootCode());
            sb.WriteLine();
            sb.WriteString(ResourceKeys.axit());
        }
    }

    /// <summary>
    /// Default ends with a single newline, and JFMaker adds one fixed line. NetMvc also writes
    /// template parameters built from the master's child items. Any other engine falls back to the
    /// base footer.
    /// </summary>
    internal override void WriteTemplateFooter(UiTransWriter sb)
    {
        if (this.ResolveTemplateEngine == TemplateEngine.Default)
        {
            sb.WriteLine();
            return;
        }

        if (this.ResolveTemplateEngine == TemplateEngine.JFMaker)
        {
            sb.WriteLine();
            sb.WriteString(ResourceKeys.bvuc());
            sb.WriteLine();
            return;
        }
        
        if (this.ResolveTemplateEngine == TemplateEngine.NetMvc)
        {
            sb.WriteLine();
            sb.WriteString(ResourceKeys.bejm());
            this.WriteTemplateParams(sb, this.GetMaster().GetChildItems());
            sb.WriteLine();
            sb.WriteString(ResourceKeys.axvw());
            sb.WriteLine();
            return;
        }

        base.WriteTemplateFooter(sb);
    }

    internal override string DefaultSuffix()
    {
        return this.GetMaster().ViewPath;
    }

    /// <summary>
    /// Only JFMaker gets trailing text; for every other engine this writes nothing.
    /// </summary>
    internal override void OnWriting(UiTransWriter _sb)
    {
        if (this.ResolveTemplateEngine == TemplateEngine.JFMaker)
        {
            _sb.WriteLine();
            _sb.WriteString(ResourceKeys.bvud());
        }
    }

    /// <summary>
    /// Writes nothing, so a master page adds no multi-page start or end text.
    /// </summary>
    internal override void WriteMultiPageEnd(UiTransWriter _sb)
    {

    }

    internal override void WriteMultiPageStart(UiTransWriter _sb)
    {

    }

    internal override void AddFileEntry(TemplateCodeWriter _writer, string namespace1, string sfx, string controllerSfx)
    {
        string max2;
        // The namespace is derived from the root namespace name through the project's namespace
        // rule and joined with a fixed separator.
        max2 = this.ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { this.RootNamespaceName() })
            .JoinAll(ResourceKeys.aige());
        _writer.WriteDeclareBlock(namespace1,
            max2,
            controllerSfx,
            ResourceKeys.bvue());
    }


    internal override string BuildTemplateName(string basePkg,
        string namespace1,
        string sfx,
        string controllerSfx)
    {
        // Joins three parts with the same separator. For example, namespace1 "A", sfx "B" and
        // controllerSfx "C" give A, separator, B, separator, C.
        return namespace1 +
               ResourceKeys.ajsh() +
               sfx +
               ResourceKeys.ajsh() +
               controllerSfx;
    }
    
    
    internal override ZmNameSpace GetRootSubNamespace()
    {
        return base.GetRootSubNamespace();
    }


    public string GetPageName() {
        return this.pageName;
    }

    internal void SetPageName(string value) {
        this.pageName = value;
    }


    /// <summary>
    /// Every writing branch replaces the incoming dir with an engine-specific path. Vue returns
    /// without writing any file.
    /// </summary>
    internal override void WriteFile(string dir)
    {
        if (this.ResolveTemplateEngine == TemplateEngine.Vue)
        {
            return;
        }

        if (this.ResolveTemplateEngine == TemplateEngine.JFMaker)
        {
            dir = ZmNameSpace.CombinePath(new string[] {
                this.LanguageSet().CodeName,
                ResourceKeys.aufh(),
                ResourceKeys.aqtc()
            });
            this.WritePageFile(dir);
            return;
        }

        if (this.ResolveTemplateEngine == TemplateEngine.Mako)
        {
            dir = ZmNameSpace.CombinePath(new string[] {
                this.LanguageSet().CodeName,
                ResourceKeys.aqtc()
            });
            this.WritePageFile(dir);
            return;
        }

        if (this.ResolveTemplateEngine == TemplateEngine.Ets ||
            this.ResolveTemplateEngine == TemplateEngine.Ejs)
        {
            dir = ZmNameSpace.CombinePath(new string[] {
                this.LanguageSet().CodeName,
                ResourceKeys.aqtc()
            });
            this.WritePageFile(dir);
            return;
        }

        if (this.ResolveTemplateEngine == TemplateEngine.TpPhp)
        {
            //获取表单走什么模块
            DataTable dt = LoadGenData.SelectTablesByName(this.GetMaster().SerialNo);
            List<string> pathL2 = new List<string>();
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string modulePath = DbUtil.GetRowStringValue(
                        dr, ResourceKeys.apfn());
                    string modulePath2 = DbUtil.GetRowStringValue(
                        dr, ResourceKeys.atfq());

                    int affMake1View2 = DbUtil.GetRowIntValue(
                        dr, ResourceKeys.atfs());
                    // A column value of 1 selects a fixed path segment; any other value uses the
                    // second module path column.
                    string pathStr = DbUtil.GetRowIntValue(
                        dr, ResourceKeys.atft()) == 1 ?
                        ResourceKeys.ahpr() : modulePath2;
                    // Paths are kept distinct in first-seen order. For example, a row with flag 1
                    // and second path "x", followed by a row with flag 0 and module path "x",
                    // yields a single "x" and a single file.
                    if (affMake1View2 == 1)
                    {
                        if (!pathL2.Contains(pathStr))
                        {
                            pathL2.Add(pathStr);
                        }
                    }
                    else if (!pathL2.Contains(modulePath))
                    {
                        pathL2.Add(modulePath);
                    }
                }
            }

            //根据模块获取目录生成对应的controller
            foreach (string path in pathL2)
            {
                dir = ZmNameSpace.CombinePath(new string[] {
                    this.LanguageSet().CodeName,
                    ResourceKeys.aklv(),
                    path,
                    ResourceKeys.ausv()
                });
                // The same file name and content are written once into each collected module
                // directory.
                this.WritePageFile(dir);
            }
            return;
        }

        // Default engines write under the code name and root namespace. All remaining engines use
        // a fixed two-segment path under the code name.
        if (this.ResolveTemplateEngine == TemplateEngine.Default)
        {
            dir = ZmNameSpace.CombinePath(new string[] {
                this.LanguageSet().CodeName,
                this.RootNamespaceName()
            });

            this.WritePageFile(dir);
        }
        else
        {
            dir = Path.Combine(
                this.LanguageSet().CodeName,
                ResourceKeys.auqu(),
                ResourceKeys.auqx()
            );

            this.WritePageFile(dir);
        }
    }

    private void WritePageFile(string dirPath)
    {
        string curExtName = this.CurrentOutput.TypedExtension;
        string fileName = this.FileBaseName();
        String write = this.Writer().ToString();
        // CreateDirectory also creates any missing parent folders, so deeply nested module paths
        // need no separate setup.
        if (!Directory.Exists(dirPath))
        {
            Directory.CreateDirectory(dirPath);
        }
        
        string filePaht = Path.Combine(
            dirPath,
            fileName + curExtName
        );
        
        // Tag replacement runs for every engine, not only Mako, before the text is written with
        // the writer's dynamic-language flag.
        write = this.ReplaceMakoTags(write);
        this.WriteTextFile(filePaht, write, this.Writer().IsDynamicLanguage());
    }
}
