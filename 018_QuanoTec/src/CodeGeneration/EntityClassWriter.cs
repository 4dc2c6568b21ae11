/*
 * Five generators each build one source file from project metadata, all following one order in
 * InitializeWriter: base setup, file name, header, using directives, class body, namespace header,
 * then Reset. EntityClassWriter turns rows of two DataTables into annotation entries and a
 * matching switch. SettingClassWriter, SettingResourceWriter and UiTranslationWriter get script
 * text from Annotations helpers. For any language other than ZmScript they compile that text with
 * Binding.CompiledScript and write the compiled text and its imports; for ZmScript they write the
 * text as it is. DataTypeWriter writes a class of five fixed method signatures.
 */
using Annotations;
using DallaRen;

namespace CodeGeneration
{
    /// <summary>用户模块。
    /// </summary>
    internal class EntityClassWriter : DataAccess2.SheetCodeGenerator
    {
        /// <summary>模块关联名。
        /// </summary>
        /// <value>
        /// The name of the association.
        /// </value>
        private string entityName;

        /// <summary>模块标头。
        /// </summary>
        /// <value>
        /// The header.
        /// </value>
        private System.Data.DataTable fields;

        /// <summary>模块内容。
        /// </summary>
        /// <value>
        /// The body.
        /// </value>
        private System.Data.DataTable links;

        /// <summary>模块关联名。
        /// </summary>
        /// <value>
        /// The name of the association.
        /// </value>
        internal string GetEntityName() { return this.entityName; }

        /// <summary>模块关联名。
        /// </summary>
        /// <value>
        /// The name of the association.
        /// </value>
        internal void SetEntityName(string c) { this.entityName = c; }

        /// <summary>模块标头。
        /// </summary>
        /// <value>
        /// The header.
        /// </value>
        internal System.Data.DataTable GetFields() { return fields; }

        /// <summary>模块标头。
        /// </summary>
        /// <value>
        /// The header.
        /// </value>
        internal void SetFields(System.Data.DataTable c) { this.fields = c; }

        /// <summary>模块根命名空间。
        /// </summary>
        /// <value>
        /// The root name space.
        /// </value>
        internal override QuanoTec.Sys.GenCode.ZmNameSpace GetRootSubNamespace() { return this.ProjectContext().GetNamespaceRule().NewSelfNameSpace(Core2.ResourceKeys.amhy()); }

        /// <summary>模块内容。
        /// </summary>
        /// <value>
        /// The body.
        /// </value>
        internal System.Data.DataTable GetLinks() { return links; }

        /// <summary>模块内容。
        /// </summary>
        /// <value>
        /// The body.
        /// </value>
        internal void SetLinks(System.Data.DataTable c) { this.links = c; }

        /// <summary>生成程序。
        /// </summary>
        internal override void InitializeWriter()
        {
            // Base initialization comes before any Writer() call. The steps after it write the
            // header, the usings for the root sub-namespace, the entity class, and then the
            // namespace header, in that order.
            base.InitializeWriter();
            // The file base name must be set before WriteEntityClass runs, because WriteTypeHeader
            // reads FileBaseName() to name the generated class.
            SetFileBaseName(Core2.ResourceKeys.bksd());
            Writer().WriteWinPhpHeader();
            Writer().WriteLine();
            // GetRootSubNamespace builds a new namespace from the project's namespace rule on each
            // call, so this call and the one at the namespace header give equal values.
            Writer().WriteUsingDirectives(GetRootSubNamespace());
            WriteEntityClass();
            Writer().WriteNamespaceHeader(this.GetRootSubNamespace());
            // Reset is the last call; nothing more is written to the writer in this method.
            Writer().Reset();
        }

        /// <summary>用户模块。
        /// </summary>
        private void WriteEntityClass()
        {
            // The three namespaces are registered before the type header is written. The third one
            // is built from the same key that WriteTypeHeader gets as its last argument.
            Writer().RegisterNameSpace(this.NamespaceFromPath(Core2.ResourceKeys.bkse()));
            Writer().RegisterNameSpace(CreateCategoryNamespace(Core2.ResourceKeys.bksf()));
            QuanoTec.Sys.GenCode.ZmNameSpace eventClassNs = this.CreateAppNamespace(Core2.ResourceKeys.bksg());
            Writer().RegisterNameSpace(eventClassNs);
            Writer().WriteLine();
            // After the type header and its closing token, the body is emitted in a fixed order:
            // constants, then the switch method, then the override method, each separated by a
            // blank line, and WriteEndToken closes the class.
            Writer().WriteTypeHeader(FileBaseName(), Core2.ResourceKeys.bksh(), Core2.ResourceKeys.bksg());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            WriteEventConstants();
            Writer().WriteLine();
            WriteEventSwitch();
            Writer().WriteLine();
            WriteOverrideMethod();
            Writer().WriteLine();
            Writer().WriteEndToken();
        }

        /// <summary>用户模块。
        /// </summary>
        private void WriteOverrideMethod()
        {
            // This emits one method that has a single parameter and the Override modifier. Three
            // fixed strings then follow, separated by a semicolon break, a line start and a
            // terminator.
            Writer().WriteInterfaceMethod(Core2.ResourceKeys.bksi(), new DataAccess2.FunctionDef[] { new DataAccess2.FunctionDef(Core2.ResourceKeys.bksj(), Core2.ResourceKeys.bksk()) }, Core2.ResourceKeys.ahxr(), Core2.ResourceKeys.bksl(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, null);
            Writer().WriteClosingToken();
            Writer().WriteLine();
            Writer().WriteCommentLine();
            Writer().WriteString(Core2.ResourceKeys.bksm());
            Writer().WriteSemicolonBreak();
            Writer().WriteLine();
            Writer().WriteString(Core2.ResourceKeys.bksn());
            Writer().WriteLine();
            Writer().WriteLineStart();
            Writer().WriteLine();
            Writer().WriteString(Core2.ResourceKeys.bkso());
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>用户模块。
        /// </summary>
        private void WriteEventConstants()
        {
            // Each field row that passes IsTableIncluded gives one annotation entry. Its name
            // comes from GetEventFieldName and its value is the bksp key, then the resolved
            // namespace, then the aihj key.
            foreach (System.Data.DataRow dataRow in GetFields().Rows)
            {
                // WriteEventSwitch uses this same filter, so every constant written here has a
                // matching branch in the switch.
                if (QuanoTec.Sys.Core.LoadGenData.IsTableIncluded(dataRow))
                {
                    Writer().WriteLine();
                    Writer().WriteAnnotationEntry(this.GetEventFieldName(dataRow), Core2.ResourceKeys.bksp() + this.GetEventNamespace(dataRow) + Core2.ResourceKeys.aihj());
                }
            }

            // Link rows are handled after field rows. For them the namespace text comes straight
            // from a column and is not resolved through a setting and a category.
            foreach (System.Data.DataRow dataRow in GetLinks().Rows)
            {
                // A link row is used only when its bksq column equals the apys key. The same rule
                // appears in the switch loop, so constants and branches stay paired.
                if (QuanoTec.Util.Com.DbUtil.GetRowStringValue(dataRow, Core2.ResourceKeys.bksq()) != Core2.ResourceKeys.apys())
                {
                    continue;
                }

                // The raw column value is passed through the namespace rule's JoinWithSeparator.
                // This is the only place the entry value differs from the field-row form.
                string value = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dataRow, Core2.ResourceKeys.bksr());
                Writer().WriteLine();
                Writer().WriteAnnotationEntry(this.GetEventFieldName(dataRow), Core2.ResourceKeys.bksp() + ProjectContext().GetNamespaceRule().JoinWithSeparator(value) + Core2.ResourceKeys.aihj());
            }
        }

        /// <summary>用户模块。
        /// </summary>
        private void WriteEventSwitch()
        {
            // This writes the switch method header: no parameters, no modifier, and a list of one
            // key. The fixed strings after it open the dispatch body.
            Writer().WriteFullMethod(Core2.ResourceKeys.bkss(), new DataAccess2.FunctionDef[0], Core2.ResourceKeys.akno(), Core2.ResourceKeys.bkst(), QuanoTec.Sys.GenCode.LanguageModifiers.None, false, new System.Collections.Generic.List<string>() { Core2.ResourceKeys.ajss() }, null);
            Writer().WriteString(Core2.ResourceKeys.bksu());
            Writer().WriteLine();
            Writer().WriteClosingToken();
            Writer().WriteLine();
            Writer().WriteString(Core2.ResourceKeys.bksv());
            // isOnce is shared by both loops, so only the very first branch, whether from a field
            // or a link row, gets WriteCommentLine, and every later branch gets WriteTryClose.
            // Example: two included fields and one qualifying link give CommentLine, TryClose,
            // TryClose. With no qualifying rows, neither call is made.
            bool isOnce = true;
            foreach (System.Data.DataRow dataRow in GetFields().Rows)
            {
                if (QuanoTec.Sys.Core.LoadGenData.IsTableIncluded(dataRow))
                {
                    Writer().WriteLine();
                    if (isOnce)
                    {
                        isOnce = false;
                        Writer().WriteCommentLine();
                    }
                    else
                    {
                        Writer().WriteTryClose();
                    }
                    // Each branch writes the bksw key, the event namespace and the aixb key, then
                    // returns the matching constant, so the branch and the constant from
                    // WriteEventConstants share one name.
                    Writer().WriteString(Core2.ResourceKeys.bksw() + this.GetEventNamespace(dataRow) + Core2.ResourceKeys.aixb());
                    Writer().WriteSemicolonBreak();
                    Writer().WriteLine();
                    Writer().WriteString(Core2.ResourceKeys.bkmn());
                    Writer().WriteString(this.GetEventFieldName(dataRow));
                    Writer().WriteSemicolon();
                    Writer().WriteLine();
                    Writer().WriteLineStart();
                }
            }
            // This loop repeats the field-branch sequence for link rows. The only difference is
            // that the namespace comes from the bksr column through JoinWithSeparator.
            foreach (System.Data.DataRow dataRow in GetLinks().Rows)
            {
                if (QuanoTec.Util.Com.DbUtil.GetRowStringValue(dataRow, Core2.ResourceKeys.bksq()) != Core2.ResourceKeys.apys())
                {
                    continue;
                }
                string value = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dataRow, Core2.ResourceKeys.bksr());
                Writer().WriteLine();
                // Link rows take WriteCommentLine only if no branch has been opened yet.
                if (isOnce)
                {
                    isOnce = false;
                    Writer().WriteCommentLine();
                }
                else
                {
                    Writer().WriteTryClose();
                }
                Writer().WriteString(Core2.ResourceKeys.bksw() + this.ProjectContext().GetNamespaceRule().JoinWithSeparator(value) + Core2.ResourceKeys.aixb());
                Writer().WriteSemicolonBreak();
                Writer().WriteLine();
                Writer().WriteString(Core2.ResourceKeys.bkmn());
                Writer().WriteString(this.GetEventFieldName(dataRow));
                Writer().WriteSemicolon();
                Writer().WriteLine();
                Writer().WriteLineStart();
            }
            // The closing return of the ahwp key is written whatever the number of rows, so the
            // generated method also has a result when no branch was emitted.
            Writer().WriteLine();
            Writer().WriteString(Core2.ResourceKeys.bkmn());
            Writer().WriteString(Core2.ResourceKeys.ahwp());
            Writer().WriteSemicolon();
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>获取模块内容名。
        /// </summary>
        /// <returns></returns>
        private string GetEventFieldName(System.Data.DataRow dataRow)
        {
            // The constant name is the bksx key followed by the row's aslm column.
            // GetEventNamespace reads that same column, so the name and the namespace refer to the
            // same event.
            string eventName = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dataRow, Core2.ResourceKeys.aslm());
            return Core2.ResourceKeys.bksx() + eventName;
        }

        /// <summary>处理模块命名空间。
        /// </summary>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        private string GetEventNamespace(System.Data.DataRow dataRow)
        {
            // Three columns give the setting code, the category code and the event name. The
            // setting is found by code through FindSettingBySno and the category through
            // FindCategory.
            string settingCode = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dataRow, Core2.ResourceKeys.bjdk());
            string categoryCode = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dataRow, Core2.ResourceKeys.betj());
            string eventName = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dataRow, Core2.ResourceKeys.aslm());
            QuanoTec.Sys.Model.SysSetting setting = ProjectContext().FindSettingBySno(settingCode);
            QuanoTec.Sys.Model.SysCategory category = ProjectContext().FindCategory(categoryCode);
            System.Collections.Generic.List<string> namespaces = new System.Collections.Generic.List<string>();
            // Segments are added in the order setting name, category name, then the apys key, and
            // a name is left out when its IgnoreName is set. Example: setting ignored, category
            // named Orders gives the segments Orders and the apys key.
            if (!setting.IgnoreName)
            {
                namespaces.Add(setting.Name);
            }
            if (!category.IgnoreName)
            {
                namespaces.Add(category.Name);
            }
            namespaces.Add(Core2.ResourceKeys.apys());
            // A namespace built from the collected segments has the event name joined on with the
            // rule's separator. This full path goes between the prefix and suffix keys in both
            // constants and branches.
            return ProjectContext().GetNamespaceRule().NewSelfNameSpace(namespaces.ToArray()).JoinWithSeparator(eventName);
        }

        public EntityClassWriter()
        {
        }
    }


    /// <summary>基础引擎类框架。
    /// </summary>
    internal class SettingClassWriter : DataAccess2.SheetCodeGenerator
    {
        /// <summary>函数所依托的对象。
        /// </summary>
        /// <value>The setting.</value>
        private QuanoTec.Sys.Model.SysSetting setting;

        /// <summary>生成程序。
        /// </summary>
        internal override void InitializeWriter()
        {
            // This follows the same order as the other writers, but the setting must be looked up
            // before WriteEngineClass, because the common code and the script body both read
            // GetSetting().
            base.InitializeWriter();
            SetFileBaseName(Core2.ResourceKeys.bbil());
            // The setting is found by AppName(). SettingResourceWriter uses
            // PageDefinition().AppName() for the same lookup.
            SetSetting(ProjectContext().FindSettingByName(AppName()));
            Writer().WriteWinPhpHeader();
            Writer().WriteLine();
            Writer().WriteUsingDirectives(GetRootSubNamespace());
            WriteEngineClass();
            Writer().WriteNamespaceHeader(this.GetRootSubNamespace());
            Writer().Reset();
        }

        /// <summary>函数所依托的对象。
        /// </summary>
        /// <value>The setting.</value>
        internal QuanoTec.Sys.Model.SysSetting GetSetting() { return setting; }

        /// <summary>函数所依托的对象。
        /// </summary>
        /// <value>The setting.</value>
        internal void SetSetting(QuanoTec.Sys.Model.SysSetting c) { this.setting = c; }

        /// <summary>基础引擎类。
        /// </summary>
        private void WriteEngineClass()
        {
            // Namespaces are registered in three kinds: app-level through CreateAppNamespace,
            // category-level through CreateCategoryNamespace and form-level through
            // CreateFormNamespace. All are in place before the type header is written.
            Writer().WriteLine();
            //多语言命名空间。
            QuanoTec.Sys.GenCode.ZmNameSpace langNs = this.CreateAppNamespace(Core2.ResourceKeys.bbim());
            Writer().RegisterNameSpace(langNs);
            QuanoTec.Sys.GenCode.ZmNameSpace interfaceNs = this.CreateCategoryNamespace(Core2.ResourceKeys.bane());
            Writer().RegisterNameSpace(interfaceNs);
            QuanoTec.Sys.GenCode.ZmNameSpace commonNs = this.CreateCategoryNamespace(Core2.ResourceKeys.aslr());
            Writer().RegisterNameSpace(commonNs);
            QuanoTec.Sys.GenCode.ZmNameSpace console = this.CreateAppNamespace(Core2.ResourceKeys.ajbc());
            Writer().RegisterNameSpace(console);
            QuanoTec.Sys.GenCode.ZmNameSpace exception = this.CreateAppNamespace(Core2.ResourceKeys.aqge());
            Writer().RegisterNameSpace(exception);
            QuanoTec.Sys.GenCode.ZmNameSpace array = this.CreateAppNamespace(Core2.ResourceKeys.ajaw());
            Writer().RegisterNameSpace(array);
            QuanoTec.Sys.GenCode.ZmNameSpace intZm = this.CreateAppNamespace(Core2.ResourceKeys.bank());
            Writer().RegisterNameSpace(intZm);
            QuanoTec.Sys.GenCode.ZmNameSpace doubleZm = this.CreateAppNamespace(Core2.ResourceKeys.banr());
            Writer().RegisterNameSpace(doubleZm);
            QuanoTec.Sys.GenCode.ZmNameSpace numberZm = this.CreateAppNamespace(Core2.ResourceKeys.bano());
            Writer().RegisterNameSpace(numberZm);
            QuanoTec.Sys.GenCode.ZmNameSpace boolZm = this.CreateAppNamespace(Core2.ResourceKeys.banp());
            Writer().RegisterNameSpace(boolZm);
            QuanoTec.Sys.GenCode.ZmNameSpace stringZm = this.CreateAppNamespace(Core2.ResourceKeys.bann());
            Writer().RegisterNameSpace(stringZm);
            QuanoTec.Sys.GenCode.ZmNameSpace strings = this.CreateAppNamespace(Core2.ResourceKeys.banm());
            Writer().RegisterNameSpace(strings);
            QuanoTec.Sys.GenCode.ZmNameSpace datetimeZm = this.CreateAppNamespace(Core2.ResourceKeys.banq());
            Writer().RegisterNameSpace(datetimeZm);
            QuanoTec.Sys.GenCode.ZmNameSpace stringBuilderZm = this.CreateAppNamespace(Core2.ResourceKeys.bann());
            Writer().RegisterNameSpace(stringBuilderZm);
            QuanoTec.Sys.GenCode.ZmNameSpace iFun = this.CreateFormNamespace(Core2.ResourceKeys.auzn());
            Writer().RegisterNameSpace(iFun);
            //移动函数专用的命名空间：函数流程控制。
            QuanoTec.Sys.GenCode.ZmNameSpace iMoveFun = this.CreateFormNamespace(Core2.ResourceKeys.bkpm());
            Writer().RegisterNameSpace(iMoveFun);
            QuanoTec.Sys.GenCode.ZmNameSpace if1004 = this.CreateAppNamespace(Core2.ResourceKeys.bklz());
            Writer().RegisterNameSpace(if1004);
            QuanoTec.Sys.GenCode.ZmNameSpace ifError = this.CreateAppNamespace(Core2.ResourceKeys.bkly());
            Writer().RegisterNameSpace(ifError);

            QuanoTec.Sys.GenCode.ZmNameSpace iAction = this.CreateAppNamespace(Core2.ResourceKeys.aslv());
            Writer().RegisterNameSpace(iAction);

            // Only WinJava gets the two ajsi namespaces, one app-level and one form-level, plus
            // one namespace given as raw text.
            if (ScriptLanguage() == LanguageType.WinJava) {
                QuanoTec.Sys.GenCode.ZmNameSpace ifString = this.CreateAppNamespace(Core2.ResourceKeys.ajsi());
                Writer().RegisterNameSpace(ifString);

                QuanoTec.Sys.GenCode.ZmNameSpace iIfString = this.CreateFormNamespace(Core2.ResourceKeys.ajsi());
                Writer().RegisterNameSpace(iIfString);

                Writer().RegisterNameSpaceFromText(Core2.ResourceKeys.bkmb());
            }
            //引用globalHelpers命名空间
            if (ScriptLanguage() != LanguageType.WinCSharp) {
                // The helper namespace is added for every language except WinCSharp.
                QuanoTec.Sys.GenCode.ZmNameSpace globalHelper = this.CreateAppNamespace(Core2.ResourceKeys.band());
                Writer().RegisterNameSpace(globalHelper);
            }

            // The class is headed by the file base name and the bbim key, the same key that built
            // the first registered app namespace.
            Writer().WriteTypeHeader(FileBaseName(), Core2.ResourceKeys.bbim());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            // The body order is common code, then extra members, then the script body built from
            // the setting's plan. Each part is followed by a blank line before the end token.
            WriteCommonCode();
            Writer().WriteLine();
            WriteExtraMembers();
            Writer().WriteLine();
            WriteScriptBody(GetSetting().GetPlan());
            Writer().WriteLine();
            Writer().WriteEndToken();
        }

        private void WriteExtraMembers()
        {

        }
        /// <summary>
        /// For languages other than ZmScript, the base content is passed through
        /// PreprocessForBackend with the current language. ZmScript content is returned as it is.
        /// </summary>
        internal override string GetWriterContent() {

            string realNs = base.GetWriterContent();
            if (ScriptLanguage() != LanguageType.ZmScript) {
                realNs = Core.PreCompiler.PreprocessForBackend(realNs, this.ScriptLanguage());
            }
            return realNs;
        }


        /// <summary>关键函数
        /// </summary>
        private void WriteCommonCode()
        {
            // The global settings and the current setting feed BuildScript, which returns the
            // script text and may rewrite functionName.
            QuanoTec.Sys.Model.SysGlobal sysGlobal = ProjectContext().GetGlobalSettings();
            string functionName = Core2.ResourceKeys.ahpr();
            // functionName starts as ahpr and is passed by ref, so BuildScript may replace it. The
            // value left after the call is what recorder.SetDetails receives.
            string commonCode = Annotations.HashScriptClass.BuildScript(GetSetting(), sysGlobal, ref functionName);
            // An empty or whitespace script ends the method early, so no compile runs and nothing
            // is written between the surrounding blank lines.
            if (string.IsNullOrWhiteSpace(commonCode)) {
                return;
            }

            // Only languages other than ZmScript go through the compile path. ZmScript writes the
            // script text directly, without registering any imports.
            if (ScriptLanguage() != LanguageType.ZmScript) {
                // The formula context is set to this setting and the global settings before the
                // tool is created and compiled.
                QuanoTec.Sys.Formula.FrameRegister.SetCurrentContext(GetSetting(), sysGlobal);
                var tool = new Binding.CompiledScript(ScriptLanguage());
                tool.AddPermission(new System.Security.Permissions.UIPermission(System.Security.Permissions.PermissionState.Unrestricted)).
                      GenerateNewCode();
                tool.IsCodeSnippet = true;
                // The recorder is taken from tool.GetGlobal() only after the permission and GenerateNewCode calls.
                Annotations.HashScriptClass recorder = Annotations.HashScriptClass.FromGlobal(tool.GetGlobal());
                recorder.SetDetails(functionName);
                tool.SetCodeSnippetContext(recorder);
                // GetOutputDirectory creates any missing folders as a side effect, so they exist
                // before Compile receives the path.
                string outputDirectory = GetOutputDirectory();
                // A new empty dictionary of referenced assemblies is passed on every call.
                var refAssemblies = new System.Collections.Generic.Dictionary<string, string>();
                // The script is parsed with the ahpr key, the same key that functionName starts
                // with before BuildScript. The parse result is then compiled into the output
                // directory.
                tool.Compile(Binding.ScriptParser.Parse(commonCode, Core2.ResourceKeys.ahpr(), true), true, outputDirectory, refAssemblies);
                // The imports collected by the recorder during compilation are registered with the
                // main writer, and after that the recorder's compiled text is written.
                Writer().RegisterNameSpaces(recorder.GetImports());
                Writer().WriteLine();
                Writer().WriteString(recorder.CompiledTextValue);
                Writer().WriteLine();
            } else {
                Writer().WriteString(commonCode);
            }
        }

        /// <summary>命名空间所在路径。
        /// </summary>
        /// <returns></returns>
        private string GetOutputDirectory()
        {
            // The path starts at LanguageSet().CodeName and follows the segments of the same root
            // sub-namespace used for the usings, so output folders mirror that namespace.
            string outputDirectory = LanguageSet().CodeName;
            QuanoTec.Sys.GenCode.ZmNameSpace nowNs = this.GetRootSubNamespace();
            int size = 0;
            foreach (var ns in nowNs.segments) {
                // Segments before index skipLevels are not mapped to folders. Example: base out,
                // segments App, Crm, Sales, Ui and skipLevels 2 give out/Sales/Ui, creating
                // out/Sales and then out/Sales/Ui where missing. With skipLevels of 0 every
                // segment is used. If skipLevels is at least the segment count, the CodeName base
                // comes back and nothing is created.
                if (size >= skipLevels) {
                    outputDirectory = System.IO.Path.Combine(outputDirectory, ns);
                    if (!System.IO.Directory.Exists(outputDirectory)) {
                        System.IO.Directory.CreateDirectory(outputDirectory);
                    }
                }
                size++;
            }
            return outputDirectory;
        }

        public SettingClassWriter()
        {
        }
    }


    /// <summary>引擎函数框架。
    /// </summary>
    internal class SettingResourceWriter : DataAccess2.SheetCodeGenerator
    {
        /// <summary>当前全局引擎。
        /// </summary>
        /// <value>The setting.</value>
        private QuanoTec.Sys.Model.SysSetting setting;

        /// <summary>生成程序。
        /// </summary>
        internal override void InitializeWriter()
        {
            // The steps are the same as in the other writers: the file name and the setting are
            // set before WriteResourceClass, which reads both.
            base.InitializeWriter();
            SetFileBaseName(Core2.ResourceKeys.bbii());
            // The setting is found through PageDefinition().AppName(), not through AppName() as in
            // SettingClassWriter and UiTranslationWriter.
            SetSetting(ProjectContext().FindSettingByName(PageDefinition().AppName()));
            Writer().WriteWinPhpHeader();
            Writer().WriteLine();
            Writer().WriteUsingDirectives(GetRootSubNamespace());
            WriteResourceClass();
            Writer().WriteNamespaceHeader(this.GetRootSubNamespace());
            Writer().Reset();
        }

        /// <summary>当前全局引擎。
        /// </summary>
        /// <value>The setting.</value>
        internal QuanoTec.Sys.Model.SysSetting GetSetting() { return setting; }

        /// <summary>当前全局引擎。
        /// </summary>
        /// <value>The setting.</value>
        internal void SetSetting(QuanoTec.Sys.Model.SysSetting c) { this.setting = c; }

        /// <summary>全局引擎类。
        /// </summary>
        private void WriteResourceClass()
        {
            // The current namespace is built from four parts: root namespace name, default
            // category code name, configured app name and the bbii key, which is also this
            // writer's file base name. It is registered first.
            QuanoTec.Sys.GenCode.ZmNameSpace currNameSpace = ProjectContext().GetNamespaceRule().NewSelfNameSpace(RootNamespaceName(), DefaultCategoryCodeName(), ConfiguredAppName(), Core2.ResourceKeys.bbii());
            Writer().WriteLine();
            Writer().RegisterNameSpace(currNameSpace);

            //多语言命名空间。
            QuanoTec.Sys.GenCode.ZmNameSpace langNs = this.CreateAppNamespace(Core2.ResourceKeys.bksy());
            // The remaining registrations match SettingClassWriter's list, except that the
            // WinJava-only and form-level flow-control namespaces are not included here.
            Writer().RegisterNameSpace(langNs);
            QuanoTec.Sys.GenCode.ZmNameSpace commonNs = this.CreateCategoryNamespace(Core2.ResourceKeys.bane());
            Writer().RegisterNameSpace(commonNs);
            QuanoTec.Sys.GenCode.ZmNameSpace console = this.CreateAppNamespace(Core2.ResourceKeys.ajbc());
            Writer().RegisterNameSpace(console);
            QuanoTec.Sys.GenCode.ZmNameSpace exception = this.CreateAppNamespace(Core2.ResourceKeys.aqge());
            Writer().RegisterNameSpace(exception);
            QuanoTec.Sys.GenCode.ZmNameSpace array = this.CreateAppNamespace(Core2.ResourceKeys.ajaw());
            Writer().RegisterNameSpace(array);
            QuanoTec.Sys.GenCode.ZmNameSpace intZm = this.CreateAppNamespace(Core2.ResourceKeys.bank());
            Writer().RegisterNameSpace(intZm);
            QuanoTec.Sys.GenCode.ZmNameSpace doubleZm = this.CreateAppNamespace(Core2.ResourceKeys.banr());
            Writer().RegisterNameSpace(doubleZm);
            QuanoTec.Sys.GenCode.ZmNameSpace numberZm = this.CreateAppNamespace(Core2.ResourceKeys.bano());
            Writer().RegisterNameSpace(numberZm);
            QuanoTec.Sys.GenCode.ZmNameSpace boolZm = this.CreateAppNamespace(Core2.ResourceKeys.banp());
            Writer().RegisterNameSpace(boolZm);
            QuanoTec.Sys.GenCode.ZmNameSpace stringZm = this.CreateAppNamespace(Core2.ResourceKeys.bann());
            Writer().RegisterNameSpace(stringZm);
            QuanoTec.Sys.GenCode.ZmNameSpace strings = this.CreateAppNamespace(Core2.ResourceKeys.banm());
            Writer().RegisterNameSpace(strings);
            QuanoTec.Sys.GenCode.ZmNameSpace datetimeZm = this.CreateAppNamespace(Core2.ResourceKeys.banq());
            Writer().RegisterNameSpace(datetimeZm);
            QuanoTec.Sys.GenCode.ZmNameSpace stringBuilderZm = this.CreateAppNamespace(Core2.ResourceKeys.bann());
            Writer().RegisterNameSpace(stringBuilderZm);
            QuanoTec.Sys.GenCode.ZmNameSpace iFun = this.CreateFormNamespace(Core2.ResourceKeys.auzn());
            Writer().RegisterNameSpace(iFun);
            QuanoTec.Sys.GenCode.ZmNameSpace if1004 = this.CreateAppNamespace(Core2.ResourceKeys.bklz());
            Writer().RegisterNameSpace(if1004);
            QuanoTec.Sys.GenCode.ZmNameSpace ifError = this.CreateAppNamespace(Core2.ResourceKeys.bkly());
            Writer().RegisterNameSpace(ifError);
            QuanoTec.Sys.GenCode.ZmNameSpace iAction = this.CreateAppNamespace(Core2.ResourceKeys.aslv());
            Writer().RegisterNameSpace(iAction);


            // The class is headed by the file base name and the bksy key, the same key used for
            // the first app-level namespace registered above.
            Writer().WriteTypeHeader(FileBaseName(), Core2.ResourceKeys.bksy());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            // Resource code is written first and the description after it, each followed by a
            // blank line.
            WriteResourceCode();
            Writer().WriteLine();
            WriteDescription();
            Writer().WriteLine();
            Writer().WriteEndToken();
        }

        /// <summary>全局引擎函数。
        /// </summary>
        private void WriteDescription()
        {
            // The description text depends on the language: WinJava gets bkta, WinPHP gets bktb,
            // and every other language keeps bksz. The text is written between two line breaks.
            string description = Core2.ResourceKeys.bksz();
            if (ScriptLanguage() == LanguageType.WinJava) {
                description = Core2.ResourceKeys.bkta();
            } else if (ScriptLanguage() == LanguageType.WinPHP) {
                description = Core2.ResourceKeys.bktb();
            }
            Writer().WriteLine();
            Writer().WriteString(description);
            Writer().WriteLine();
        }

        private void WriteResourceCode()
        {
            QuanoTec.Sys.Model.SysGlobal sysGlobal = ProjectContext().GetGlobalSettings();
            // Here functionName holds the script text itself and testcode holds the details. Both
            // are built before the emptiness check, but only functionName is checked.
            string functionName = Annotations.SysSettingSnippet.BuildSettingsNote(GetSetting(), sysGlobal);
            string testcode = Annotations.SysSettingSnippet.BuildSettingsDetails(GetSetting(), sysGlobal);
            if (string.IsNullOrWhiteSpace(functionName)) {
                return;
            }

            if (ScriptLanguage() != DallaRen.LanguageType.ZmScript) {
                // The context is set from a fresh GetGlobalSettings call, not from the sysGlobal
                // local. Both calls go to the same project context.
                QuanoTec.Sys.Formula.FrameRegister.SetCurrentContext(GetSetting(), ProjectContext().GetGlobalSettings());
                var tool = new Binding.CompiledScript(ScriptLanguage());
                tool.AddPermission(new System.Security.Permissions.UIPermission(System.Security.Permissions.PermissionState.Unrestricted)).
                      GenerateNewCode();
                tool.IsCodeSnippet = true;
                Annotations.SysSettingSnippet recorder = Annotations.SysSettingSnippet.FromGlobal(tool.GetGlobal());
                // The recorder receives testcode as its details, while the compile below parses
                // functionName.
                recorder.SetDetails(testcode);
                tool.SetCodeSnippetContext(recorder);
                string outputDirectory = GetOutputDirectory();
                var refAssemblies = new System.Collections.Generic.Dictionary<string, string>();
                // As in SettingClassWriter, the parse uses the ahpr key and an empty assembly map,
                // and the output directory is created by the call just before.
                tool.Compile(Binding.ScriptParser.Parse(functionName, Core2.ResourceKeys.ahpr(), true), true, outputDirectory, refAssemblies);

                // The imports gathered during compilation are added to the main writer's
                // namespaces before the compiled text is emitted.
                Writer().RegisterNameSpaces(recorder.GetImports());
                Writer().WriteLine();
                Writer().WriteString(recorder.CompiledTextValue);
                Writer().WriteLine();
            } else {
                // For ZmScript the script text is written directly and testcode is not used.
                Writer().WriteString(functionName);
            }
        }

        /// <summary>命名空间所在路径。
        /// </summary>
        /// <returns></returns>
        private string GetOutputDirectory()
        {
            // This builds the same folder path as the SettingClassWriter version: CodeName
            // followed by the root sub-namespace segments from index skipLevels on, with missing
            // folders created along the way.
            string outputDirectory = LanguageSet().CodeName;
            QuanoTec.Sys.GenCode.ZmNameSpace nowNs = this.GetRootSubNamespace();
            int size = 0;
            foreach (var ns in nowNs.segments) {
                if (size >= skipLevels) {
                    outputDirectory = System.IO.Path.Combine(outputDirectory, ns);
                    if (!System.IO.Directory.Exists(outputDirectory)) {
                        System.IO.Directory.CreateDirectory(outputDirectory);
                    }
                }
                size++;
            }
            return outputDirectory;
        }

        public SettingResourceWriter()
        {
        }
    }


    /// <summary>表对象。
    /// </summary>
    internal class UiTranslationWriter : DataAccess2.SheetCodeGenerator
    {
        /// <summary>当前全局引擎。
        /// </summary>
        /// <value>The setting.</value>
        private QuanoTec.Sys.Model.SysSetting setting;

        /// <summary>数据集_主表。
        /// </summary>
        /// <value>The tables.</value>
        private QuanoTec.Sys.Model.SysSetTable mainTable;

        /// <summary>数据集_数据表。
        /// </summary>
        /// <value>The tables.</value>
        private QuanoTec.Sys.Model.SysSetTable detailTable;

        /// <summary>数据集_附加表。
        /// </summary>
        /// <value>The tables.</value>
        private QuanoTec.Sys.Model.SysSetTable lookupTable;

        /// <summary>生成程序。
        /// </summary>
        internal override void InitializeWriter()
        {
            // InitializeWriter never sets the main, detail and lookup tables.
            // RegisterTableNameSpaces reads each table's Name, so all three must be set through
            // their setters before this method runs.
            base.InitializeWriter();
            SetFileBaseName(Core2.ResourceKeys.bktc());
            // The setting is looked up by AppName() before WriteTranslationClass, which reads it
            // to resolve the translation names.
            SetSetting(ProjectContext().FindSettingByName(AppName()));
            Writer().WriteWinPhpHeader();
            Writer().WriteLine();
            Writer().WriteUsingDirectives(GetRootSubNamespace());
            WriteTranslationClass();
            Writer().WriteNamespaceHeader(this.GetRootSubNamespace());
            Writer().Reset();
        }

        /// <summary>当前全局引擎。
        /// </summary>
        /// <value>The setting.</value>
        internal QuanoTec.Sys.Model.SysSetting GetSetting() { return setting; }

        /// <summary>当前全局引擎。
        /// </summary>
        /// <value>The setting.</value>
        internal void SetSetting(QuanoTec.Sys.Model.SysSetting c) { this.setting = c; }

        /// <summary>数据集_主表。
        /// </summary>
        /// <value>The tables.</value>
        public QuanoTec.Sys.Model.SysSetTable GetMainTable() { return mainTable; }

        /// <summary>数据集_主表。
        /// </summary>
        /// <value>The tables.</value>
        internal void SetMainTable(QuanoTec.Sys.Model.SysSetTable c) { this.mainTable = c; }

        /// <summary>数据集_数据表。
        /// </summary>
        /// <value>The tables.</value>
        public QuanoTec.Sys.Model.SysSetTable GetDetailTable() { return detailTable; }

        /// <summary>数据集_数据表。
        /// </summary>
        /// <value>The tables.</value>
        internal void SetDetailTable(QuanoTec.Sys.Model.SysSetTable c) { this.detailTable = c; }

        /// <summary>数据集_附加表。
        /// </summary>
        /// <value>The tables.</value>
        public QuanoTec.Sys.Model.SysSetTable GetLookupTable() { return lookupTable; }

        /// <summary>数据集_附加表。
        /// </summary>
        /// <value>The tables.</value>
        internal void SetLookupTable(QuanoTec.Sys.Model.SysSetTable c) { this.lookupTable = c; }

        /// <summary>表对象。
        /// </summary>
        private void WriteTranslationClass()
        {
            Writer().WriteLine();

            // WinJava registers the two ajsi namespaces and two raw-text namespaces. WinCSharp
            // registers one other raw-text namespace. Other languages add none here.
            if (ScriptLanguage() == LanguageType.WinJava) {
                QuanoTec.Sys.GenCode.ZmNameSpace ifString = this.CreateAppNamespace(Core2.ResourceKeys.ajsi());
                Writer().RegisterNameSpace(ifString);

                QuanoTec.Sys.GenCode.ZmNameSpace iIfString = this.CreateFormNamespace(Core2.ResourceKeys.ajsi());
                Writer().RegisterNameSpace(iIfString);

                Writer().RegisterNameSpaceFromText(Core2.ResourceKeys.bkmb());
                Writer().RegisterNameSpaceFromText(Core2.ResourceKeys.bkmc());
            } else if (ScriptLanguage() == LanguageType.WinCSharp) {
                Writer().RegisterNameSpaceFromText(Core2.ResourceKeys.bkmf());
            }

            Writer().WriteLine();

            // A doc comment from the bktd key comes before the type header, which uses bkte. That
            // same key is used for the first type namespace in RegisterDependencies.
            Writer().WriteDocComment(Core2.ResourceKeys.bktd(), null);
            Writer().WriteTypeHeader(FileBaseName(), Core2.ResourceKeys.bkte());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            WriteTranslationCode();
            Writer().WriteLine();
            Writer().WriteEndToken();
        }

        /// <summary>依赖关系引用。
        /// </summary>
        /// <param name="c">The c.</param>
        private void RegisterDependencies(QuanoTec.Sys.GenCode.UiTransWriter c)
        {
            // These namespaces go into the separate UiTransWriter passed in, not into Writer().
            // WriteTranslationCode later turns that writer's keys into lines of text.
            QuanoTec.Sys.GenCode.ZmNameSpace iFun = this.CreateCategoryNamespace(Core2.ResourceKeys.bane());
            c.RegisterNameSpace(iFun);
            QuanoTec.Sys.GenCode.ZmNameSpace commonNs = this.CreateCategoryNamespace(Core2.ResourceKeys.aslr());
            c.RegisterNameSpace(commonNs);
            QuanoTec.Sys.GenCode.ZmNameSpace console = this.CreateAppNamespace(Core2.ResourceKeys.ajbc());
            c.RegisterNameSpace(console);
            QuanoTec.Sys.GenCode.ZmNameSpace exception = this.CreateAppNamespace(Core2.ResourceKeys.aqge());
            c.RegisterNameSpace(exception);
            QuanoTec.Sys.GenCode.ZmNameSpace array = this.CreateAppNamespace(Core2.ResourceKeys.ajaw());
            c.RegisterNameSpace(array);
            QuanoTec.Sys.GenCode.ZmNameSpace intZm = this.CreateAppNamespace(Core2.ResourceKeys.bank());
            c.RegisterNameSpace(intZm);
            QuanoTec.Sys.GenCode.ZmNameSpace doubleZm = this.CreateAppNamespace(Core2.ResourceKeys.banr());
            c.RegisterNameSpace(doubleZm);
            QuanoTec.Sys.GenCode.ZmNameSpace numberZm = this.CreateAppNamespace(Core2.ResourceKeys.bano());
            c.RegisterNameSpace(numberZm);
            QuanoTec.Sys.GenCode.ZmNameSpace boolZm = this.CreateAppNamespace(Core2.ResourceKeys.banp());
            c.RegisterNameSpace(boolZm);
            QuanoTec.Sys.GenCode.ZmNameSpace textZm = this.CreateAppNamespace(Core2.ResourceKeys.bann());
            c.RegisterNameSpace(textZm);
            QuanoTec.Sys.GenCode.ZmNameSpace stringZm = this.CreateAppNamespace(Core2.ResourceKeys.bamy());
            c.RegisterNameSpace(stringZm);
            QuanoTec.Sys.GenCode.ZmNameSpace stringBuilder = this.CreateAppNamespace(Core2.ResourceKeys.aqon());
            c.RegisterNameSpace(stringBuilder);
            QuanoTec.Sys.GenCode.ZmNameSpace stringBuilderZm = this.CreateAppNamespace(Core2.ResourceKeys.aqhd());
            c.RegisterNameSpace(stringBuilderZm);
            QuanoTec.Sys.GenCode.ZmNameSpace strings = this.CreateAppNamespace(Core2.ResourceKeys.banm());
            c.RegisterNameSpace(strings);
            QuanoTec.Sys.GenCode.ZmNameSpace datetimeZm = this.CreateAppNamespace(Core2.ResourceKeys.banq());
            c.RegisterNameSpace(datetimeZm);
            c.RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.bann()));
            QuanoTec.Sys.GenCode.ZmNameSpace iBaseFun = this.CreateFormNamespace(Core2.ResourceKeys.auzn());
            c.RegisterNameSpace(iBaseFun);
            //移动函数专用的命名空间：函数流程控制。
            QuanoTec.Sys.GenCode.ZmNameSpace iMoveFun = this.CreateFormNamespace(Core2.ResourceKeys.bkpm());
            c.RegisterNameSpace(iMoveFun);
            //只专用于列表对象的导航属性，值影响的函数节点。
            QuanoTec.Sys.GenCode.ZmNameSpace iValFun = this.CreateFormNamespace(Core2.ResourceKeys.ajbb());
            c.RegisterNameSpace(iValFun);
            QuanoTec.Sys.GenCode.ZmNameSpace if1004 = this.CreateAppNamespace(Core2.ResourceKeys.bklz());
            c.RegisterNameSpace(if1004);
            QuanoTec.Sys.GenCode.ZmNameSpace ifError = this.CreateAppNamespace(Core2.ResourceKeys.bkly());
            c.RegisterNameSpace(ifError);

            QuanoTec.Sys.GenCode.ZmNameSpace iAction = this.CreateAppNamespace(Core2.ResourceKeys.aslv());
            c.RegisterNameSpace(iAction);

            //复位触发历史。
            QuanoTec.Sys.GenCode.ZmNameSpace iResetTrainHistory = this.CreateTypeNamespace(Core2.ResourceKeys.bkte());
            c.RegisterNameSpace(iResetTrainHistory);
            //作为函数返回的结果集。
            QuanoTec.Sys.GenCode.ZmNameSpace iForJson = this.CreateTypeNamespace(Core2.ResourceKeys.bktf());
            c.RegisterNameSpace(iForJson);

            QuanoTec.Sys.GenCode.ZmNameSpace iTypeNs = this.CreateTypeNamespace(Core2.ResourceKeys.bktg());
            c.RegisterNameSpace(iTypeNs);

            QuanoTec.Sys.GenCode.ZmNameSpace iResultSet = this.CreateTypeNamespace(Core2.ResourceKeys.bkth());
            c.RegisterNameSpace(iResultSet);

            // When AppEnvironment.IsNotPublishFun is set, one more namespace is added, built from
            // the setting's name with the bkot key appended.
            if (QuanoTec.Sys.Global.AppEnvironment.IsNotPublishFun) {

                QuanoTec.Sys.GenCode.ZmNameSpace freeModel = this.CreateNamespaceFromName(GetSetting().Name + Core2.ResourceKeys.bkot());
                c.RegisterNameSpace(freeModel);
            }

            //表对象空间。
            RegisterTableNameSpaces(c, GetMainTable());
            // The main, detail and lookup tables are registered in that order, and each adds three
            // namespaces.
            RegisterTableNameSpaces(c, GetDetailTable());
            RegisterTableNameSpaces(c, GetLookupTable());

            if (ScriptLanguage() != LanguageType.WinCSharp) {
                //引用通用代码。
                QuanoTec.Sys.GenCode.ZmNameSpace globalHelper = this.CreateAppNamespace(Core2.ResourceKeys.band());
                c.RegisterNameSpace(globalHelper);
            }
        }

        /// <summary>表对象。
        /// </summary>
        /// <param name="c">The c.</param>
        /// <param name="e">The e.</param>
        private void RegisterTableNameSpaces(QuanoTec.Sys.GenCode.UiTransWriter c, QuanoTec.Sys.Model.SysSetTable e)
        {
            // Each table gives three namespaces that all start with its display-name segments. The
            // ends are: aufc with anvf plus the name plus akkc; aufb with the name plus akkc; apys
            // with the bare name. Example: segments Sales and table Order give Sales, then aufc,
            // then anvf, Order and akkc.
            string tableName = e.Name;
            System.Collections.Generic.List<string> sourceNs = ProjectContext().GetDisplayNames(e.SourceCode, e.SourceName);
            System.Collections.Generic.List<string> listNs = new System.Collections.Generic.List<string>();
            listNs.AddRange(sourceNs);
            listNs.Add(Core2.ResourceKeys.aufc());
            string listName = Core2.ResourceKeys.anvf() + tableName + Core2.ResourceKeys.akkc();
            listNs.Add(listName);
            c.RegisterNameSpace(ProjectContext().GetNamespaceRule().NewSelfNameSpace(listNs.ToArray()));

            System.Collections.Generic.List<string> modelNs = new System.Collections.Generic.List<string>();
            modelNs.AddRange(sourceNs);
            modelNs.Add(Core2.ResourceKeys.aufb());
            string modelName = tableName + Core2.ResourceKeys.akkc();
            modelNs.Add(modelName);
            c.RegisterNameSpace(ProjectContext().GetNamespaceRule().NewSelfNameSpace(modelNs.ToArray()));

            System.Collections.Generic.List<string> tableNs = new System.Collections.Generic.List<string>();
            tableNs.AddRange(sourceNs);
            tableNs.Add(Core2.ResourceKeys.apys());
            tableNs.Add(tableName);
            c.RegisterNameSpace(ProjectContext().GetNamespaceRule().NewSelfNameSpace(tableNs.ToArray()));
        }

        /// <summary>表对象函数内容。
        /// </summary>
        private void WriteTranslationCode()
        {
            // successName and failName both start as the ahpr key. ResolveGlobalValue may replace
            // them and fills msg. If it returns false, the throw stops generation with the bkti
            // key followed by the message.
            QuanoTec.Sys.Model.SysGlobal sysGlobal = ProjectContext().GetGlobalSettings();
            System.Text.StringBuilder msg = new System.Text.StringBuilder();
            string successName = Core2.ResourceKeys.ahpr();
            string failName = Core2.ResourceKeys.ahpr();
            if (!QuanoTec.Sys.Global.GlobalCacheDataUtil.ResolveGlobalValue(QuanoTec.Sys.Global.AppEnvironment.CultureTag, GetSetting(), sysGlobal, ref successName, ref failName, msg)) {
                throw new System.Exception(Core2.ResourceKeys.bkti() + msg.ToString());
            }

            // The pass code is built from the success name and the fail code from the fail name,
            // both for the current setting.
            string passCode = Annotations.HashClassBinding.ComposeSettingNote(GetSetting(), successName, sysGlobal);
            string failCode = Annotations.HashClassBinding.ComposeGlobalNote(GetSetting(), failName, sysGlobal);

            //依赖关系导入。
            var recorder = new QuanoTec.Sys.GenCode.UiTransWriter(Writer().Language);
            // Each registered namespace key becomes one line made of the aufj key, the key and the
            // aiyq key, and the fail code follows as the last line. Example: keys A and B give
            // three lines.
            RegisterDependencies(recorder);
            System.Text.StringBuilder sbRecorder = new System.Text.StringBuilder();
            foreach (string key in recorder.NameSpaceMap.Keys) {
                sbRecorder.AppendLine(Core2.ResourceKeys.aufj() + key + Core2.ResourceKeys.aiyq());
            }
            sbRecorder.AppendLine(failCode);
            failCode = sbRecorder.ToString();

            // This check comes after dependency collection, so an empty pass code still means
            // resolution ran, but nothing is written.
            if (string.IsNullOrWhiteSpace(passCode)) {
                return;
            }

            // Only languages other than ZmScript compile. In this path the combined fail code
            // reaches the output only through recorder2's details.
            if (ScriptLanguage() != DallaRen.LanguageType.ZmScript) {
                QuanoTec.Sys.Formula.FrameRegister.SetCurrentContext(GetSetting(), sysGlobal);
                var tool = new Binding.CompiledScript(ScriptLanguage());
                tool.AddPermission(new System.Security.Permissions.UIPermission(System.Security.Permissions.PermissionState.Unrestricted)).GenerateNewCode();
                // The recorder comes from the tool's global object after the permission call. It
                // receives the dependency lines and the fail code as its details.
                Annotations.HashClassBinding recorder2 = Annotations.HashClassBinding.GetInstance5(tool.GetGlobal());
                recorder2.SetDetails(failCode);

                string outputDirectory = GetOutputDirectory();
                var refAssemblies = new System.Collections.Generic.Dictionary<string, string>();
                //处理引用。
                passCode = recorder2.PrepareSource(passCode);
                // passCode has been rewritten by PrepareSource and is then passed to
                // AttachScriptCallbacks as a one-element array, together with the project context.
                System.Collections.Generic.List<string> refCode = new System.Collections.Generic.List<string>();
                refCode.Add(passCode);
                QuanoTec.Sys.Core.LoadGenData.AttachScriptCallbacks(tool, refCode.ToArray(), ProjectContext());

                // In this writer IsCodeSnippet is set only after the callbacks are attached. The other two
                // writers set it right after the permission call.
                tool.IsCodeSnippet = true;
                tool.SetCodeSnippetContext(recorder2);
                // The compile input is tool.GetContext().Program, not passCode. passCode reaches the
                // tool only through AttachScriptCallbacks. refAssemblies is new and empty on every
                // call.
                tool.GenerateCodeFiles(tool.GetContext().Program, true, outputDirectory, refAssemblies);
                // Imports collected by recorder2 are registered, then its compiled text is written
                // between blank lines.
                Writer().RegisterNameSpaces(recorder2.GetImports());
                Writer().WriteLine();
                Writer().WriteString(recorder2.CompiledTextValue);
                Writer().WriteLine();
            } else {
                // For ZmScript only passCode is written. The dependency lines and the fail code
                // built above are not emitted.
                Writer().WriteString(passCode);
            }
        }

        /// <summary>命名空间所在路径。
        /// </summary>
        /// <returns></returns>
        private string GetOutputDirectory()
        {
            // This builds the same folder path and creates the same folders as the copies in the
            // other two script writers.
            string outputDirectory = LanguageSet().CodeName;
            QuanoTec.Sys.GenCode.ZmNameSpace nowNs = this.GetRootSubNamespace();
            int size = 0;
            foreach (var ns in nowNs.segments) {
                if (size >= skipLevels) {
                    outputDirectory = System.IO.Path.Combine(outputDirectory, ns);
                    if (!System.IO.Directory.Exists(outputDirectory)) {
                        System.IO.Directory.CreateDirectory(outputDirectory);
                    }
                }
                size++;
            }
            return outputDirectory;
        }

        public UiTranslationWriter()
        {
        }
    }


    /// <summary>模块级对象。
    /// </summary>
    internal class DataTypeWriter : DataAccess2.SheetCodeGenerator
    {
        /// <summary>生成程序。
        /// </summary>
        internal override void InitializeWriter()
        {
            // GetPrefixedFileName supplies both the file base name and the name passed to
            // BeginStatement, so the class name matches the file name.
            base.InitializeWriter();
            SetFileBaseName(GetPrefixedFileName());
            Writer().WriteWinPhpHeader();
            Writer().WriteLine();
            Writer().WriteUsingDirectives(GetRootSubNamespace());
            WriteDataTypeClass();
            Writer().WriteNamespaceHeader(this.GetRootSubNamespace());
            Writer().Reset();
        }

        /// <summary>模块级对象。
        /// </summary>
        private void WriteDataTypeClass()
        {
            // The class opens with BeginStatement rather than WriteTypeHeader. Five methods follow
            // in a fixed order (get, set, predicate, execute, parameter), each followed by a blank
            // line.
            Writer().WriteLine();
            Writer().BeginStatement(GetPrefixedFileName());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            //取值。
            WriteGetValueMethod();
            Writer().WriteLine();
            //赋值。
            WriteSetValueMethod();
            Writer().WriteLine();
            //用于Java类型的取值。
            WritePredicateMethod();
            Writer().WriteLine();

            //执行列表函数。
            WriteExecuteMethod();
            Writer().WriteLine();
            //用于获取Java类型的SqlPredicate的参数值。
            WriteParameterMethod();
            Writer().WriteLine();



            Writer().WriteEndToken();
        }

        /// <summary>执行一个或多个函数。
        /// </summary>

        private void WriteExecuteMethod()
        {
            // The execute method takes two parameters: one typed by the page type name and one
            // typed by the aqon key. After the signature, the writer looks up the anik variable
            // and registers the aqon namespace.
            Writer().WriteMethodWithParameters(Core2.ResourceKeys.asnz(), new DataAccess2.FunctionDef[] { new DataAccess2.FunctionDef(Core2.ResourceKeys.ajua(), GetPageTypeName()), new DataAccess2.FunctionDef(Core2.ResourceKeys.anik(), Core2.ResourceKeys.aqon()) }, Core2.ResourceKeys.ahxr(), Core2.ResourceKeys.amkn(), QuanoTec.Sys.GenCode.LanguageModifiers.None);
            Writer().GetVariable(Core2.ResourceKeys.anik());
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.aqon()));
        }

        private void WritePredicateMethod()
        {
            // This uses the same two parameters as the execute method but a different name and
            // different keys. It also registers the aqon namespace.
            Writer().WriteMethodWithParameters(Core2.ResourceKeys.bktj(), new DataAccess2.FunctionDef[] { new DataAccess2.FunctionDef(Core2.ResourceKeys.ajua(), GetPageTypeName()), new DataAccess2.FunctionDef(Core2.ResourceKeys.anik(), Core2.ResourceKeys.aqon()) }, Core2.ResourceKeys.ahxr(), Core2.ResourceKeys.alwn(), QuanoTec.Sys.GenCode.LanguageModifiers.None);
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.aqon()));
        }

        /// <summary>执行一个或多个函数。
        /// </summary>

        private void WriteParameterMethod()
        {
            // The first parameter's type is the writer's VARCHAR spelling for the current
            // language, so it varies by target language. The second is typed by the aqon key.
            Writer().WriteMethodWithParameters(Core2.ResourceKeys.azmq(), new DataAccess2.FunctionDef[] { new DataAccess2.FunctionDef(Core2.ResourceKeys.akms(), Writer().GetDbTypeSpelling(QuanoTec.Sys.Model.DbCommonDataType.VARCHAR, false)), new DataAccess2.FunctionDef(Core2.ResourceKeys.anik(), Core2.ResourceKeys.aqon()) }, Core2.ResourceKeys.ahxr(), Core2.ResourceKeys.bkpw(), QuanoTec.Sys.GenCode.LanguageModifiers.None);
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.aqon()));
        }

        /// <summary>取值。
        /// </summary>
        private void WriteGetValueMethod()
        {
            // This takes three parameters typed by the bank, bann and banq keys. Afterwards it
            // registers the namespaces for those types, one from the banm key, and the export
            // namespace.
            Writer().WriteMethodWithParameters(Core2.ResourceKeys.azmh(), new DataAccess2.FunctionDef[] { new DataAccess2.FunctionDef(Core2.ResourceKeys.bkor(), Core2.ResourceKeys.bank()), new DataAccess2.FunctionDef(Core2.ResourceKeys.bkpp(), Core2.ResourceKeys.bann()), new DataAccess2.FunctionDef(Core2.ResourceKeys.bepk(), Core2.ResourceKeys.banq()) }, Core2.ResourceKeys.ajaw(), Core2.ResourceKeys.bkpq(), QuanoTec.Sys.GenCode.LanguageModifiers.None);
            QuanoTec.Sys.GenCode.ZmNameSpace stringZm = this.CreateAppNamespace(Core2.ResourceKeys.bann());
            Writer().RegisterNameSpace(stringZm);
            QuanoTec.Sys.GenCode.ZmNameSpace intZm = this.CreateAppNamespace(Core2.ResourceKeys.bank());
            Writer().RegisterNameSpace(intZm);
            QuanoTec.Sys.GenCode.ZmNameSpace numberZm = this.CreateAppNamespace(Core2.ResourceKeys.banm());
            Writer().RegisterNameSpace(numberZm);
            QuanoTec.Sys.GenCode.ZmNameSpace dateTimeZm = this.CreateAppNamespace(Core2.ResourceKeys.banq());
            Writer().RegisterNameSpace(dateTimeZm);
            QuanoTec.Sys.GenCode.ZmNameSpace busOrderZm = this.GetExportNamespace();
            Writer().RegisterNameSpace(busOrderZm);
        }

        /// <summary>赋值。
        /// </summary>
        private void WriteSetValueMethod()
        {
            // This takes one VARCHAR-typed parameter and passes the page type name as the third
            // argument. It writes a blank line and registers the export namespace.
            Writer().WriteMethodWithParameters(Core2.ResourceKeys.azmp(), new DataAccess2.FunctionDef[] { new DataAccess2.FunctionDef(Core2.ResourceKeys.akms(), Writer().GetDbTypeSpelling(QuanoTec.Sys.Model.DbCommonDataType.VARCHAR, false)) }, GetPageTypeName(), Core2.ResourceKeys.bkrf(), QuanoTec.Sys.GenCode.LanguageModifiers.None);
            Writer().WriteLine();
            QuanoTec.Sys.GenCode.ZmNameSpace busOrder = GetExportNamespace();
            Writer().RegisterNameSpace(busOrder);
        }

        public DataTypeWriter()
        {
        }
    }
}
