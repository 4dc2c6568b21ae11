/*
 * Keeps one in-memory cache of system configuration: global settings, language and UI language
 * sets, themes, settings, categories, masters, form relations, package functions, text tables and
 * collected messages. Most members are plain get/set pairs or linear lookups over lists that are
 * filled from outside. The current theme, the default operate details and the database list are
 * built on first request and then kept. The package-function maps, keyed by SNO and sub-function
 * type, feed a group of builders that filter, convert and join function entries into script text;
 * the cut-in path groups entries into sections by Label. Global settings must be set before the
 * theme and operate getters run, and the namespace rule before BuildNamespaceScripts, because
 * those read them without a null check.
 */
namespace DataAccess2
{
    using com.jalvanix.ixritec.appcom.common.framework;
    using Core;
    using Core2;
    using System.Collections.Generic;
    using System.Text;
    using QuanoTec.Sys.DAL;
    using QuanoTec.Sys.GenCode;
    using QuanoTec.Sys.Global;
    using QuanoTec.Sys.Model;
    using QuanoTec.Util.Com;

    /// <summary>
    /// The instance state is the whole cache. The lazy getters store their result in fields, so the
    /// first computed value stays until the field is reset through its setter or by assigning the
    /// public field.
    /// </summary>
    internal class SystemDataCache
    {
        private QuanoTec.Sys.Model.SysGlobal globalSettings;
        private System.Collections.Generic.List<QuanoTec.Sys.GenCode.GenCodeLanguageSet> languageSets;
        private string projectRoot;
        private QuanoTec.Sys.GenCode.ZmNameSpace namespaceRule;
        /// <summary>
        /// Has no initializer, unlike the public dictionaries below, so it stays null until
        /// SetItemsByKey is called; AddItem depends on that.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<PageViewModel>> itemsByKey;
        private System.Collections.Generic.List<QuanoTec.Sys.GenCode.GenCodeUILanguageSet> uiLanguageSets;
        private PickListCache contextInfo;
        private string productName;
        private bool isInitialized;
        private string appVersion;
        internal QuanoTec.Sys.GenCode.GenUIType UiType;
        internal bool IsCodeGenEnabled;
        internal bool IsDebugMode;
        internal bool IsCacheLoaded;
        /// <summary>
        /// IsCacheEnabled, IsTraceEnabled and IsStrictMode default to true; the other bool flags
        /// start false.
        /// </summary>
        internal bool IsCacheEnabled = true;
        internal bool IsMultiLanguage;
        internal bool IsTraceEnabled = true;
        internal bool IsStrictMode = true;
        /// <summary>
        /// The text tables are created empty, so callers can add to them without a null check.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, string> NameTexts = new System.Collections.Generic.Dictionary<string, string>();
        internal System.Collections.Generic.Dictionary<string, string> TitleTexts = new System.Collections.Generic.Dictionary<string, string>();
        internal System.Collections.Generic.Dictionary<string, string> RemarkTexts = new System.Collections.Generic.Dictionary<string, string>();
        internal System.Collections.Generic.Dictionary<string, string> HelpTexts = new System.Collections.Generic.Dictionary<string, string>();
        internal System.Collections.Generic.Dictionary<string, string> ErrorTexts = new System.Collections.Generic.Dictionary<string, string>();
        internal System.Collections.Generic.Dictionary<string, string> PromptTexts = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// Null until it is set directly or until GetCurrentTheme resolves it from the global
        /// AppStyle.
        /// </summary>
        internal QuanoTec.Sys.Model.SysSetTheme CurrentTheme;
        internal System.Collections.Generic.Dictionary<string, string> LabelTexts = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// Searched linearly by FindSettingBySno and FindSettingByName. The first match wins, so a
        /// duplicate serial number or name hides the later entries.
        /// </summary>
        internal System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetting> SettingList = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetting>();
        /// <summary>
        /// Scanned by FindCategory, ListCategoriesByAppNo and FindCategoryByAppAndName.
        /// </summary>
        internal System.Collections.Generic.List<QuanoTec.Sys.Model.SysCategory> CategoryList = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysCategory>();
        internal System.Collections.Generic.List<QuanoTec.Sys.Model.SysMaster> MasterList = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysMaster>();
        internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetCondition>> ConditionsByKey = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetCondition>>();
        /// <summary>
        /// Searched by FindTheme, so it must be filled before GetCurrentTheme is first called;
        /// otherwise the lookup returns null and the theme stays unset.
        /// </summary>
        internal System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetTheme> ThemeList = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetTheme>();
        /// <summary>
        /// Has three levels: theme SNO, then control-name remark, then a pair of control name and
        /// its string dictionary. Only RegisterEntry adds to it.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, string>>>> NestedKeyValues = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, string>>>>();
        /// <summary>
        /// Keyed by setting SNO and read by GetFormRelations.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormRelation>> FormRelationsByKey = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormRelation>>();
        /// <summary>
        /// Keyed by the Name of a view model's Table(); the first registration for a name wins.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, PageViewModel> ItemsByName = new System.Collections.Generic.Dictionary<string, PageViewModel>();
        internal System.Collections.Generic.Dictionary<string, object> StoredValues = new System.Collections.Generic.Dictionary<string, object>();
        private System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetDatabase> databaseList;
        /// <summary>
        /// Package functions by SNO, then by sub-function type, then by a string key; every builder
        /// below reaches them through GetPackageFuns or GetPackageFunsByKey. On a hit those getters
        /// hand out the inner dictionaries themselves, so changes a caller makes show up in the
        /// cache.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<PackageSubFunType, System.Collections.Generic.Dictionary<string, SysPackageFun>>> PackageFunsByKey = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<PackageSubFunType, System.Collections.Generic.Dictionary<string, SysPackageFun>>>();
        /// <summary>
        /// Keyed by code name; only the first message for each code is kept (see
        /// RecordErrorMessage).
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, string> ErrorMessages = new System.Collections.Generic.Dictionary<string, string>();
        internal System.Collections.Generic.Dictionary<string, string> WarningMessages = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// Custom stylesheet text of free pages, forms and reports, by name and serial number, for
        /// WinVue, MobiVue and the other web targets.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, string> WinVueCustomCss = new System.Collections.Generic.Dictionary<string, string>();
        internal System.Collections.Generic.Dictionary<string, string> MobiVueCustomCss = new System.Collections.Generic.Dictionary<string, string>();
        internal System.Collections.Generic.Dictionary<string, string> WebCustomCss = new System.Collections.Generic.Dictionary<string, string>();
        private QuanoTec.Sys.Model.GlobalDefaultOperateConfig defaultOperateConfig;
        /// <summary>
        /// Public and filled lazily by the matching Get...Operate method; assigning null here makes
        /// the next getter call rebuild the detail.
        /// </summary>
        public QuanoTec.Sys.Model.DefaultOperateDetail PrimaryOperate;
        public QuanoTec.Sys.Model.DefaultOperateDetail ListOperate;
        public QuanoTec.Sys.Model.DefaultOperateDetail EditOperate;
        public QuanoTec.Sys.Model.DefaultOperateDetail ExportOperate;
        public QuanoTec.Sys.Model.DefaultOperateDetail PrintOperate;
        private QuanoTec.Sys.Model.DefaultOperateDetail importOperate;

        internal SysGlobal GetGlobalSettings()
        {
            return this.globalSettings;
        }

        internal void SetGlobalSettings(SysGlobal value)
        {
            this.globalSettings = value;
        }

        internal List<GenCodeLanguageSet> GetLanguageSets()
        {
            return this.languageSets;
        }

        internal void SetLanguageSets(List<GenCodeLanguageSet> value)
        {
            this.languageSets = value;
        }

        internal string GetProjectRoot()
        {
            return this.projectRoot;
        }

        internal void SetProjectRoot(string value)
        {
            this.projectRoot = value;
        }

        internal ZmNameSpace GetNamespaceRule()
        {
            return this.namespaceRule;
        }

        internal void SetNamespaceRule(ZmNameSpace value)
        {
            this.namespaceRule = value;
        }

        internal Dictionary<string, List<PageViewModel>> GetItemsByKey()
        {
            return this.itemsByKey;
        }

        internal void SetItemsByKey(Dictionary<string, List<PageViewModel>> value)
        {
            this.itemsByKey = value;
        }

        /// <summary>
        /// Appends to the list already stored for the key, or starts a one-element list. For
        /// example, adding A and then B under "k" leaves "k" mapped to [A, B]. Throws if
        /// SetItemsByKey has not supplied a dictionary, because GetItemsByKey then returns null.
        /// </summary>
        internal void AddItem(string key, PageViewModel item)
        {
            if (this.GetItemsByKey().ContainsKey(key))
            {
                this.GetItemsByKey()[key].Add(item);
                return;
            }
            List<PageViewModel> items = new List<PageViewModel>();
            items.Add(item);
            this.GetItemsByKey().Add(key, items);
        }

        internal List<GenCodeUILanguageSet> GetUiLanguageSets()
        {
            return this.uiLanguageSets;
        }

        /// <summary>
        /// This overload shares its name with the other SetLanguageSets but takes UI language sets;
        /// it stores them in uiLanguageSets, the field read by GetUiLanguageSets.
        /// </summary>
        internal void SetLanguageSets(List<GenCodeUILanguageSet> value)
        {
            this.uiLanguageSets = value;
        }

        internal PickListCache GetContextInfo()
        {
            return this.contextInfo;
        }

        internal void SetContextInfo(PickListCache value)
        {
            this.contextInfo = value;
        }

        internal string GetProductName()
        {
            return this.productName;
        }

        internal void SetProductName(string value)
        {
            this.productName = value;
        }

        internal bool GetIsInitialized()
        {
            return this.isInitialized;
        }

        internal void SetIsInitialized(bool value)
        {
            this.isInitialized = value;
        }

        internal string GetAppVersion()
        {
            return this.appVersion;
        }

        internal void SetAppVersion(string value)
        {
            this.appVersion = value;
        }

        /// <summary>
        /// Requires GetCurrentTheme to find a theme; when none matches, reading Name throws a
        /// NullReferenceException.
        /// </summary>
        internal string GetThemeName()
        {
            return this.GetCurrentTheme().Name;
        }

        /// <summary>
        /// While CurrentTheme is null, looks up the theme whose SerialNo equals the global
        /// AppStyle. A failed lookup leaves it null, so the search runs again on every call until a
        /// match exists.
        /// </summary>
        internal SysSetTheme GetCurrentTheme()
        {
            if (this.CurrentTheme == null)
            {
                this.CurrentTheme = this.FindTheme(this.GetGlobalSettings().AppStyle);
            }
            return this.CurrentTheme;
        }

        internal void SetCurrentTheme(SysSetTheme value)
        {
            this.CurrentTheme = value;
        }

        /// <summary>
        /// Never returns null: a missing SNO, a null inner map or a missing type all yield a fresh
        /// empty dictionary, while a hit returns the cached dictionary itself.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, SysPackageFun> GetPackageFuns(
            string SNO,
            PackageSubFunType type)
        {
            Dictionary<string, SysPackageFun> emptyList = new Dictionary<string, SysPackageFun>();
            if ((this.PackageFunsByKey != null) && this.PackageFunsByKey.ContainsKey(SNO))
            {
                Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>> funsByType = this.PackageFunsByKey[SNO];
                if ((funsByType != null) && funsByType.ContainsKey(type))
                {
                    return funsByType[type];
                }
            }
            return emptyList;
        }

        /// <summary>
        /// Appends each non-empty caption followed by a line break. DefaultText is returned only
        /// when there are no functions at all; if functions exist but every caption is empty, the
        /// result is the empty string from an empty StringBuilder.
        /// </summary>
        internal string BuildFunDescriptions(string SNO, PackageSubFunType type)
        {
            Dictionary<string, SysPackageFun> packageSubFunList = this.GetPackageFuns(SNO, type);
            if ((packageSubFunList != null) && (packageSubFunList.Count > 0))
            {
                StringBuilder builder = new StringBuilder();
                foreach (string current in packageSubFunList.Keys)
                {
                    SysPackageFun fun2 = packageSubFunList[current];
                    if (!string.IsNullOrEmpty(fun2.GetCaption()))
                    {
                        builder.AppendLine(fun2.GetCaption());
                    }
                }
                return builder.ToString();
            }
            return ResourceKeys.DefaultText();
        }

        /// <summary>
        /// The style text of the package functions of this type, one function per line; empty when
        /// there are none.
        /// </summary>
        internal string GetPackageStyle(string SNO, PackageSubFunType type)
        {
            List<string> list = new List<string>();
            foreach (SysPackageFun fun in this.GetPackageFuns(SNO, type).Values)
            {
                if (!string.IsNullOrEmpty(fun.Category))
                {
                    list.Add(fun.Category);
                }
            }
            // string.Join puts line breaks only between entries, so unlike the StringBuilder-based
            // builders there is no trailing newline; categories "a" and "b" give "a" + NewLine +
            // "b". With no functions the result is the empty string, not DefaultText.
            return string.Join(System.Environment.NewLine, list.ToArray());
        }

        /// <summary>
        /// Converts each non-empty Category with ConvertClassScript for the given language and
        /// joins the results with ItemSeparator. With no functions it returns DefaultText; with
        /// functions but no categories it returns the empty string from joining an empty array.
        /// </summary>
        internal string BuildFunCodeText(string SNO, PackageSubFunType type, DallaRen.LanguageType language)
        {
            Dictionary<string, SysPackageFun> packageSubFunList = this.GetPackageFuns(SNO, type);
            if ((packageSubFunList != null) && (packageSubFunList.Count > 0))
            {
                List<string> list = new List<string>();
                foreach (string current in packageSubFunList.Keys)
                {
                    SysPackageFun fun2 = packageSubFunList[current];
                    if (!string.IsNullOrEmpty(fun2.Category))
                    {
                        string item = SheetCodeGenerator.ConvertClassScript(fun2.Category, language);
                        list.Add(item);
                    }
                }
                return string.Join(ResourceKeys.ItemSeparator(), list.ToArray());
            }
            return ResourceKeys.DefaultText();
        }

        /// <summary>
        /// Uses the same join as BuildFunCodeText, but filters on Route: a function is kept when
        /// its Route is non-empty, and its Category is what gets converted.
        /// </summary>
        internal string BuildFunSourceText(string SNO, PackageSubFunType type, DallaRen.LanguageType language)
        {
            Dictionary<string, SysPackageFun> packageSubFunList = this.GetPackageFuns(SNO, type);
            if ((packageSubFunList != null) && (packageSubFunList.Count > 0))
            {
                List<string> list = new List<string>();
                foreach (string current in packageSubFunList.Keys)
                {
                    SysPackageFun fun2 = packageSubFunList[current];
                    if (!string.IsNullOrEmpty(fun2.Route))
                    {
                        string item = SheetCodeGenerator.ConvertClassScript(fun2.Category, language);
                        list.Add(item);
                    }
                }
                return string.Join(ResourceKeys.ItemSeparator(), list.ToArray());
            }
            return ResourceKeys.DefaultText();
        }

        /// <summary>
        /// Keeps functions with a non-empty Group, converts their Category with
        /// ConvertMethodScript, and joins the results with BlockSeparator instead of ItemSeparator.
        /// </summary>
        internal string BuildFunClientText(string SNO, PackageSubFunType type, DallaRen.LanguageType language)
        {
            Dictionary<string, SysPackageFun> packageSubFunList = this.GetPackageFuns(SNO, type);
            if ((packageSubFunList != null) && (packageSubFunList.Count > 0))
            {
                List<string> list = new List<string>();
                foreach (string current in packageSubFunList.Keys)
                {
                    SysPackageFun fun2 = packageSubFunList[current];
                    if (!string.IsNullOrEmpty(fun2.Group))
                    {
                        string item = SheetCodeGenerator.ConvertMethodScript(fun2.Category, language);
                        list.Add(item);
                    }
                }
                return string.Join(ResourceKeys.BlockSeparator(), list.ToArray());
            }
            return ResourceKeys.DefaultText();
        }

        /// <summary>
        /// Server entry point: the caller keeps the constructor lines and the server-only
        /// constructor lines, because the collection step appends them to the caller's own lists.
        /// </summary>
        internal string BuildServerCutInScripts(string SNO, List<string> constructor, List<string> onlyInCutInServerConstructor)
        {
            return this.BuildCutInScriptText(SNO, PackageSubFunType.ServerCutInScript, constructor, onlyInCutInServerConstructor);
        }

        /// <summary>
        /// Client entry point; the constructor lists are created inside BuildCutInScripts and then
        /// dropped, so only the section text comes back.
        /// </summary>
        internal string BuildClientCutInScripts(string SNO)
        {
            return this.BuildCutInScripts(SNO, PackageSubFunType.ClientCutInScript);
        }

        /// <summary>
        /// Use this form when the collected constructor lines are not needed.
        /// </summary>
        internal string BuildCutInScripts(string SNO, PackageSubFunType type)
        {
            List<string> constructor = new List<string>();
            List<string> onlyInCutInServerConstructor = new List<string>();
            return this.BuildCutInScriptText(SNO, type, constructor, onlyInCutInServerConstructor);
        }

        /// <summary>
        /// Instance wrapper that reads the functions for SNO and type from the cache and hands them
        /// to the static collector.
        /// </summary>
        internal void CollectCutInScripts(string SNO, PackageSubFunType type, Dictionary<string, StringBuilder> constructorClasses, List<string> constructor, List<string> onlyInCutInServerConstructor)
        {
            CollectScriptSections(this.GetPackageFuns(SNO, type), type, constructorClasses, constructor, onlyInCutInServerConstructor);
        }

        /// <summary>
        /// Groups converted script text into one StringBuilder per Label in constructorClasses and
        /// pushes constructor lines into the two lists. All three collections are appended to and
        /// never cleared, so repeated calls accumulate. A function with an empty Label is skipped
        /// entirely, including its Detail. Example: functions labelled A, A and B, each with a
        /// Title or Group, produce entries A (two lines) and B (one line).
        /// </summary>
        internal static void CollectScriptSections(Dictionary<string, SysPackageFun> subFunList, PackageSubFunType type, Dictionary<string, StringBuilder> constructorClasses, List<string> constructor, List<string> onlyInCutInServerConstructor)
        {
            if ((subFunList != null) && (subFunList.Count > 0))
            {
                foreach (string current in subFunList.Keys)
                {
                    SysPackageFun fun2 = subFunList[current];
                    string str2 = fun2.Label;
                    if (string.IsNullOrEmpty(fun2.Label))
                    {
                        continue;
                    }
                    // A function with a Detail but neither Title nor Group adds no section line,
                    // though it still reaches the Detail step below.
                    if (!string.IsNullOrEmpty(fun2.Title) || !string.IsNullOrEmpty(fun2.Group))
                    {
                        string str4 = ResourceKeys.DefaultText();
                        string fuc = ResourceKeys.DefaultText();
                        // Client cut-in types take their code from Group, converted to JavaScript.
                        // Every other type splits Title into method text plus two optional
                        // constructor pieces.
                        if ((type == PackageSubFunType.ClientCutInScript) || (type == PackageSubFunType.ListClientCutInScript))
                        {
                            fuc = SheetCodeGenerator.ConvertMethodScript(fun2.Group, DallaRen.LanguageType.JavaScript);
                        }
                        else
                        {
                            string str5 = ResourceKeys.DefaultText();
                            // str4 and str5 start as DefaultText and come back through ref;
                            // non-empty values go to the general and the server-only constructor
                            // lists respectively.
                            fuc = SheetCodeGenerator.SplitMethodDeclaration(fun2.Title, ref str4, ref str5);
                            if (!string.IsNullOrEmpty(str4))
                            {
                                constructor.Add(str4);
                            }
                            if (!string.IsNullOrEmpty(str5))
                            {
                                onlyInCutInServerConstructor.Add(str5);
                            }
                        }
                        // Label is the grouping key: the first function with a given Label creates
                        // its builder, and later ones append to it.
                        if (constructorClasses.ContainsKey(str2))
                        {
                            constructorClasses[str2].AppendLine(fuc);
                        }
                        else
                        {
                            StringBuilder builder = new StringBuilder();
                            builder.AppendLine(fuc);
                            constructorClasses.Add(str2, builder);
                        }
                    }
                    // Detail goes to the general constructor list for every labelled function,
                    // whether or not the function produced a section line.
                    if (!string.IsNullOrEmpty(fun2.GetDetail()))
                    {
                        constructor.Add(fun2.GetDetail());
                    }
                }
            }
        }

        /// <summary>
        /// A fresh dictionary is made on each call, so sections never carry over between calls,
        /// unlike the caller-supplied constructor lists.
        /// </summary>
        internal string BuildCutInScriptText(string SNO, PackageSubFunType type, List<string> constructor, List<string> onlyInCutInServerConstructor)
        {
            Dictionary<string, StringBuilder> constructorClasses = new Dictionary<string, StringBuilder>();
            this.CollectCutInScripts(SNO, type, constructorClasses, constructor, onlyInCutInServerConstructor);
            return this.FormatScriptSections(type, constructorClasses);
        }

        /// <summary>
        /// Writes one section per key, in the dictionary's enumeration order: a header line, the
        /// collected body, then SectionEnd. Only the first header uses FirstSectionPrefix; later
        /// headers use SectionPrefix. An empty dictionary gives the empty string.
        /// </summary>
        internal static string JoinScriptSections(PackageSubFunType type, Dictionary<string, StringBuilder> constructorClasses)
        {
            StringBuilder builder = new StringBuilder();
            if (constructorClasses.Count > 0)
            {
                bool flag = true;
                foreach (string className in constructorClasses.Keys)
                {
                    string str2 = ResourceKeys.SectionPrefix();
                    if (flag)
                    {
                        str2 = ResourceKeys.FirstSectionPrefix();
                        flag = false;
                    }
                    // Client and list-client cut-ins get the client section delimiters around the
                    // class name; all other types get the server delimiters.
                    if ((type == PackageSubFunType.ClientCutInScript) || (type == PackageSubFunType.ListClientCutInScript))
                    {
                        builder.AppendLine(ResourceKeys.BlockSeparator() + str2 + ResourceKeys.ClientSectionStart() + className + ResourceKeys.ClientSectionEnd());
                    }
                    else
                    {
                        builder.AppendLine(ResourceKeys.BlockSeparator() + str2 + ResourceKeys.ServerSectionStart() + className + ResourceKeys.ServerSectionEnd());
                    }
                    // Each body already ends with a newline from AppendLine in the collector, and
                    // AppendLine here adds another.
                    builder.AppendLine(constructorClasses[className].ToString());
                    builder.AppendLine(ResourceKeys.SectionEnd());
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Instance wrapper over the static joiner; it uses no instance state.
        /// </summary>
        internal string FormatScriptSections(PackageSubFunType type, Dictionary<string, StringBuilder> constructorClasses)
        {
            return JoinScriptSections(type, constructorClasses);
        }

        /// <summary>
        /// Unlike CollectScriptSections, this has no Label filter: every function's non-empty Path
        /// goes to the first list and its non-empty Detail to the second.
        /// </summary>
        internal void CollectFunNamesAndRemarks(string SNO, PackageSubFunType type, List<string> constructor, List<string> onlyInCutInServerConstructor)
        {
            Dictionary<string, SysPackageFun> packageSubFunList = this.GetPackageFuns(SNO, type);
            if ((packageSubFunList != null) && (packageSubFunList.Count > 0))
            {
                foreach (string current in packageSubFunList.Keys)
                {
                    SysPackageFun fun2 = packageSubFunList[current];
                    if (!string.IsNullOrEmpty(fun2.Path))
                    {
                        constructor.Add(fun2.Path);
                    }
                    if (!string.IsNullOrEmpty(fun2.GetDetail()))
                    {
                        onlyInCutInServerConstructor.Add(fun2.GetDetail());
                    }
                }
            }
        }

        /// <summary>
        /// Has two outcomes. If any function has a Path, the Paths are returned one per line and
        /// onlyInCutInServerConstructor is left as the caller passed it. Only when there is no Path
        /// is it set from BuildNamespaceScripts over the collected Details, and DefaultText is
        /// returned.
        /// </summary>
        internal string BuildCutInScriptWithNames(string SNO, PackageSubFunType type, ref string onlyInCutInServerConstructor)
        {
            List<string> constructor = new List<string>();
            List<string> onlyInCutInServerConstructorList = new List<string>();
            this.CollectFunNamesAndRemarks(SNO, type, constructor, onlyInCutInServerConstructorList);
            if ((constructor != null) && (constructor.Count > 0))
            {
                StringBuilder builder = new StringBuilder();
                foreach (string current in constructor)
                {
                    if (!string.IsNullOrEmpty(current))
                    {
                        builder.AppendLine(current);
                    }
                }
                return builder.ToString();
            }
            onlyInCutInServerConstructor = this.BuildNamespaceScripts(onlyInCutInServerConstructorList.ToArray());
            return ResourceKeys.DefaultText();
        }

        /// <summary>
        /// Joins the non-empty segments of the namespace rule with NamespaceSeparator once, then
        /// expands each input against that joined string with ExpandJsonItems, keeping non-empty
        /// results one per line. Requires SetNamespaceRule to have been called; a null or empty
        /// input array returns DefaultText without touching the rule.
        /// </summary>
        internal string BuildNamespaceScripts(params string[] nameSpaceList)
        {
            if ((nameSpaceList != null) && (nameSpaceList.Length != 0))
            {
                string nameSpaceNeedString = ZmNameSpace.JoinNotEmpty(ResourceKeys.NamespaceSeparator(), this.GetNamespaceRule().segments.ToArray());
                StringBuilder builder = new StringBuilder();
                foreach (string text1 in nameSpaceList)
                {
                    string oneNameSpaceString = SheetCodeGenerator.ExpandJsonItems(text1, nameSpaceNeedString);
                    if (!string.IsNullOrEmpty(oneNameSpaceString))
                    {
                        builder.AppendLine(oneNameSpaceString);
                    }
                }
                return builder.ToString();
            }
            return ResourceKeys.DefaultText();
        }

        /// <summary>
        /// Gives the model the cached per-type map for its SerialNo, or a new empty map when the
        /// SNO is unknown; on a hit the map is shared with the cache.
        /// </summary>
        internal void ApplyFunRemarks(PackageFunRemarkModelBase model)
        {
            model.FunsBySubType = this.GetPackageFunsByKey(model.SerialNo);
        }

        /// <summary>
        /// A null or empty rule returns defaultOperate itself. Otherwise the rule is parsed; if
        /// that yields a ListOperateDetail, it replaces the default, and if not, defaultOperate is
        /// returned.
        /// </summary>
        internal QuanoTec.Sys.Model.DefaultOperateDetail ApplyOperateConditions(DefaultOperateDetail defaultOperate, string defaultOperateRule)
        {
            DefaultOperateDetail detail = defaultOperate;
            if (!string.IsNullOrEmpty(defaultOperateRule))
            {
                OperateConditionsInfo info = OperateConditionsInfo.Parse(defaultOperateRule, 1, ResourceKeys.OperateRuleFormat());
                if (info.ListOperateDetail != null)
                {
                    // The parsed detail takes the default's Name; defaultOperate itself is not
                    // modified.
                    info.ListOperateDetail.Name = defaultOperate.Name;
                    detail = info.ListOperateDetail;
                }
            }
            return detail;
        }

        public GlobalDefaultOperateConfig GetDefaultOperateConfig()
        {
            return this.defaultOperateConfig;
        }

        public void SetDefaultOperateConfig(GlobalDefaultOperateConfig value)
        {
            this.defaultOperateConfig = value;
        }

        public bool IsLegacyMode()
        {
            return false;
        }

        /// <summary>
        /// Every operate getter follows one pattern. On the first call it starts from a base detail
        /// from SysDefaultOperate, overlays the rule read from global settings, and caches the
        /// result. Global settings must be set first. Primary starts from CreateDefaultDetail();
        /// the others start from static members, which are returned as the same instance when no
        /// rule applies.
        /// </summary>
        public QuanoTec.Sys.Model.DefaultOperateDetail GetPrimaryOperate()
        {
            if (this.PrimaryOperate == null)
            {
                this.PrimaryOperate = this.ApplyOperateConditions(QuanoTec.Sys.Model.SysDefaultOperate.CreateDefaultDetail(), this.GetGlobalSettings().GetTheta());
            }
            return this.PrimaryOperate;
        }

        public QuanoTec.Sys.Model.DefaultOperateDetail GetListOperate()
        {
            if (this.ListOperate == null)
            {
                this.ListOperate = this.ApplyOperateConditions(QuanoTec.Sys.Model.SysDefaultOperate.ThirdDetail, this.GetGlobalSettings().GetKappa());
            }
            return this.ListOperate;
        }

        public QuanoTec.Sys.Model.DefaultOperateDetail GetEditOperate()
        {
            if (this.EditOperate == null)
            {
                this.EditOperate = this.ApplyOperateConditions(QuanoTec.Sys.Model.SysDefaultOperate.FourthDetail, this.GetGlobalSettings().GetIota());
            }
            return this.EditOperate;
        }

        public QuanoTec.Sys.Model.DefaultOperateDetail GetExportOperate()
        {
            if (this.ExportOperate == null)
            {
                this.ExportOperate = this.ApplyOperateConditions(QuanoTec.Sys.Model.SysDefaultOperate.FifthDetail, this.GetGlobalSettings().GetLambda());
            }
            return this.ExportOperate;
        }

        /// <summary>
        /// No rule is passed, so the cached print detail is PrimaryDetail itself, unchanged.
        /// </summary>
        public QuanoTec.Sys.Model.DefaultOperateDetail GetPrintOperate()
        {
            if (this.PrintOperate == null)
            {
                this.PrintOperate = this.ApplyOperateConditions(QuanoTec.Sys.Model.SysDefaultOperate.PrimaryDetail, null);
            }
            return this.PrintOperate;
        }

        /// <summary>
        /// Same pattern, but the cache is the private importOperate field rather than a public one.
        /// </summary>
        public QuanoTec.Sys.Model.DefaultOperateDetail GetImportOperate()
        {
            if (this.importOperate == null)
            {
                this.importOperate = this.ApplyOperateConditions(QuanoTec.Sys.Model.SysDefaultOperate.SixthDetail, this.GetGlobalSettings().GetUpsilon());
            }
            return this.importOperate;
        }

        /// <summary>
        /// Loads the list through SysSetDatabaseDal on first use and keeps it; the StringBuilder
        /// passed by ref is not read afterwards. If the load leaves the list null, the next call
        /// queries again.
        /// </summary>
        public System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetDatabase> GetDatabaseList()
        {
            if (this.databaseList == null)
            {
                System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetDatabase> list;
                StringBuilder builder = new StringBuilder();
                new SysSetDatabaseDal().SelectList(out list, ref builder);
                this.databaseList = list;
            }
            return this.databaseList;
        }

        /// <summary>
        /// Linear search that triggers the database load on first use and returns null when no
        /// SerialNo matches.
        /// </summary>
        internal QuanoTec.Sys.Model.SysSetDatabase FindDatabaseBySno(string SNO)
        {
            foreach (QuanoTec.Sys.Model.SysSetDatabase database in this.GetDatabaseList())
            {
                if (database.SerialNo != SNO)
                {
                    continue;
                }
                return database;
            }
            return null;
        }

        /// <summary>
        /// Returns the first database whose IsMain is positive. Zero or negative values count as
        /// not main, and any later main entries are never reached.
        /// </summary>
        internal QuanoTec.Sys.Model.SysSetDatabase FindMainDatabase()
        {
            foreach (QuanoTec.Sys.Model.SysSetDatabase database in this.GetDatabaseList())
            {
                if (database.IsMain <= 0)
                {
                    continue;
                }
                return database;
            }
            return null;
        }

        /// <summary>
        /// Keeps the first message for each code name; later calls with the same code are ignored
        /// rather than overwriting it.
        /// </summary>
        internal void RecordErrorMessage(string codeName, string info)
        {
            if (!this.ErrorMessages.ContainsKey(codeName))
            {
                this.ErrorMessages.Add(codeName, info);
            }
        }

        internal void RecordWarningMessage(string codeName, string info)
        {
            if (!this.WarningMessages.ContainsKey(codeName))
            {
                this.WarningMessages.Add(codeName, info);
            }
        }

        /// <summary>
        /// Writes all error messages, one per line, as a single SystemError log entry tagged with
        /// the request's user IP. Nothing is logged when there are no errors, and warnings are not
        /// included. ErrorMessages is not cleared, so a second flush logs the same text again.
        /// </summary>
        internal void FlushErrorLog(ZmActiveRequest req)
        {
            StringBuilder sb = new StringBuilder();
            if (this.ErrorMessages.Count > 0)
            {
                foreach (string current in this.ErrorMessages.Keys)
                {
                    sb.AppendLine(this.ErrorMessages[current]);
                }
                string currentUserIp = req.GetCurrentUserIp();
                AppEnvironment.LogWithDetail(sb.ToString(), LogType.SystemError, currentUserIp);
            }
        }

        /// <summary>
        /// Same lookup as GetPackageFuns, one level up; an unknown SNO gets a new empty map instead
        /// of null.
        /// </summary>
        internal Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>> GetPackageFunsByKey(string SNO)
        {
            if ((this.PackageFunsByKey != null) && this.PackageFunsByKey.ContainsKey(SNO))
            {
                return this.PackageFunsByKey[SNO];
            }
            return new Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>>();
        }

        /// <summary>
        /// Convenience form that discards the found setting and category.
        /// </summary>
        internal System.Collections.Generic.List<string> GetDisplayNames(string classSettingSNO, string categorySNO)
        {
            QuanoTec.Sys.Model.SysSetting setting = null;
            QuanoTec.Sys.Model.SysCategory category = null;
            return this.GetDisplayNamesWithRefs(classSettingSNO, categorySNO, out setting, out category);
        }

        /// <summary>
        /// Builds at most two names, setting first and then category. Each is left out when not
        /// found or when its IgnoreName is set, but the out parameters still return whatever was
        /// found, so callers can tell an ignored entry from a missing one. Example: a setting found
        /// with IgnoreName true plus a category named "Sales" gives ["Sales"], with setting
        /// non-null.
        /// </summary>
        internal System.Collections.Generic.List<string> GetDisplayNamesWithRefs(string classSettingSNO, string categorySNO, out QuanoTec.Sys.Model.SysSetting setting, out QuanoTec.Sys.Model.SysCategory category)
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            setting = this.FindSettingBySno(classSettingSNO);
            if ((setting != null) && !setting.IgnoreName)
            {
                list.Add(setting.GetDisplayName());
            }
            category = this.FindCategory(categorySNO);
            if ((category != null) && !category.IgnoreName)
            {
                list.Add(category.Name);
            }
            return list;
        }

        /// <summary>
        /// Like the other finders below, returns the first SerialNo match and null when nothing
        /// matches.
        /// </summary>
        internal QuanoTec.Sys.Model.SysSetTheme FindTheme(string SNO)
        {
            foreach (QuanoTec.Sys.Model.SysSetTheme theme in this.ThemeList)
            {
                if (theme.SerialNo != SNO)
                {
                    continue;
                }
                return theme;
            }
            return null;
        }

        internal QuanoTec.Sys.Model.SysCategory FindCategory(string SNO)
        {
            foreach (QuanoTec.Sys.Model.SysCategory category in this.CategoryList)
            {
                if (category.SerialNo != SNO)
                {
                    continue;
                }
                return category;
            }
            return null;
        }

        /// <summary>
        /// Always returns a new list, which is empty when no category has that AppNO.
        /// </summary>
        internal System.Collections.Generic.List<QuanoTec.Sys.Model.SysCategory> ListCategoriesByAppNo(string AppNO)
        {
            System.Collections.Generic.List<QuanoTec.Sys.Model.SysCategory> list = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysCategory>();
            foreach (QuanoTec.Sys.Model.SysCategory category in this.CategoryList)
            {
                if (category.AppNO == AppNO)
                {
                    list.Add(category);
                }
            }
            return list;
        }

        /// <summary>
        /// Both AppNO and Name must match, and string != compares ordinally and case-sensitively.
        /// </summary>
        internal QuanoTec.Sys.Model.SysCategory FindCategoryByAppAndName(string appSNO, string name)
        {
            foreach (QuanoTec.Sys.Model.SysCategory category in this.CategoryList)
            {
                if ((category.AppNO != appSNO) || (category.Name != name))
                {
                    continue;
                }
                return category;
            }
            return null;
        }

        internal QuanoTec.Sys.Model.SysSetting FindSettingBySno(string SNO)
        {
            foreach (QuanoTec.Sys.Model.SysSetting setting in this.SettingList)
            {
                if (setting.SerialNo != SNO)
                {
                    continue;
                }
                return setting;
            }
            return null;
        }

        /// <summary>
        /// Matches on GetDisplayName(), the same text GetDisplayNamesWithRefs adds to its list.
        /// </summary>
        internal QuanoTec.Sys.Model.SysSetting FindSettingByName(string name)
        {
            foreach (QuanoTec.Sys.Model.SysSetting setting in this.SettingList)
            {
                if (setting.GetDisplayName() != name)
                {
                    continue;
                }
                return setting;
            }
            return null;
        }

        internal QuanoTec.Sys.Model.SysMaster FindMasterBySno(string SNO)
        {
            foreach (QuanoTec.Sys.Model.SysMaster master in this.MasterList)
            {
                if (master.SerialNo != SNO)
                {
                    continue;
                }
                return master;
            }
            return null;
        }

        /// <summary>
        /// Returns null rather than an empty list for an unknown setting SNO, so callers must check
        /// before iterating.
        /// </summary>
        internal System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormRelation> GetFormRelations(string settingSNO)
        {
            if (this.FormRelationsByKey.ContainsKey(settingSNO))
            {
                return this.FormRelationsByKey[settingSNO];
            }
            return null;
        }

        /// <summary>
        /// A second script with the same table name is not registered and does not replace the
        /// first.
        /// </summary>
        internal void RegisterItemByName(PageViewModel script)
        {
            if (!this.ItemsByName.ContainsKey(script.Table().Name))
            {
                this.ItemsByName.Add(script.Table().Name, script);
            }
        }

        internal bool HasItemByName(PageViewModel script)
        {
            return this.ItemsByName.ContainsKey(script.Table().Name);
        }

        /// <summary>
        /// A missing name and a stored null both come back as null.
        /// </summary>
        internal object GetStoredValue(string name)
        {
            if (this.StoredValues.ContainsKey(name))
            {
                return this.StoredValues[name];
            }
            return null;
        }

        /// <summary>
        /// Indexer assignment adds or overwrites, unlike the Record and Register methods, which
        /// keep the first value.
        /// </summary>
        internal void SetStoredValue(string name, object value)
        {
            this.StoredValues[name] = value;
        }

        /// <summary>
        /// Finds or creates the inner map for themeSNO, then adds the pair (controlName, dict)
        /// under controlNameRemark only if that remark is not present yet. An existing entry is
        /// kept, and the new controlName and dict are ignored. dict is stored as the reference
        /// passed in.
        /// </summary>
        internal void RegisterEntry(string themeSNO, string controlNameRemark, string controlName, System.Collections.Generic.Dictionary<string, string> dict)
        {
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, string>>> entries = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, string>>>();
            if (this.NestedKeyValues.ContainsKey(themeSNO))
            {
                entries = this.NestedKeyValues[themeSNO];
            }
            else
            {
                this.NestedKeyValues.Add(themeSNO, entries);
            }
            if (!entries.ContainsKey(controlNameRemark))
            {
                System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, string>> entry = new System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, string>>(controlName, dict);
                entries.Add(controlNameRemark, entry);
            }
        }
    }
}
