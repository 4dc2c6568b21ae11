/*
 * Generates a per-setting configuration class whose body is text produced by GlobalCacheDataUtil
 * for the setting named after the current app. InitializeWriter resolves that setting first,
 * because both the file name and the config text depend on it. It then writes the header and using
 * directives, the class via CreateConfigFunc, and the namespace header. DoCreateConfig obtains the
 * config text and an imports value, registers a fixed set of namespaces, and parses those imports
 * before writing the text.
 */
namespace CodeGeneration
{
    using System.Text;
    using QuanoTec.Sys.GenCode;
    using QuanoTec.Util.Com;

    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Global;
    using Core2;
    using DataAccess2;

    internal class SettingsFileWriter : SheetCodeGenerator
    {
        /// <summary>
        /// The setting being generated; InitializeWriter assigns it before any output that depends
        /// on it.
        /// </summary>
        private SysSetting agGeneratingPackage;

        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            // Looked up by AppName; its Name plus the blbc suffix forms the file base name, so
            // this lookup must come before SetFileBaseName.
            SetSetting(ProjectContext().FindSettingByName(AppName()));
            SetFileBaseName(GetSetting().Name + ResourceKeys.blbc());
            Writer().WriteWinPhpHeader();
            Writer().WriteLine();
            Writer().WriteUsingDirectives(this.GetRootSubNamespace());
            CreateConfigFunc();
            Writer().WriteNamespaceHeader(this.GetRootSubNamespace());
            Writer().Reset();
        }

        internal SysSetting GetSetting(){ return agGeneratingPackage; }
        internal void SetSetting(SysSetting c){ agGeneratingPackage = c; }

        private void CreateConfigFunc()
        {
            Writer().WriteLine();
            Writer().WriteDocComment(ResourceKeys.blbd(), null);
            // The class is named after the file base name, with bkpc as the second argument;
            // AddNameSpaces also registers bkpc as an app namespace.
            Writer().WriteTypeHeader(FileBaseName(), ResourceKeys.bkpc());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            // The body comes entirely from DoCreateConfig, placed between the opening token and a
            // blank line before the end token.
            DoCreateConfig();
            Writer().WriteLine();
            Writer().WriteEndToken();
        }

        /// <summary>
        /// Registers two category namespaces, then app and form namespaces built from fixed keys,
        /// on the writer passed in; DoCreateConfig passes the shared Writer().
        /// </summary>
        private void AddNameSpaces(UiTransWriter agWriter)
        {
            var _namespace_PackageFactory = CreateCategoryNamespace(ResourceKeys.bane());
            agWriter.RegisterNameSpace(_namespace_PackageFactory);
            var _namespace_PackageClass = CreateCategoryNamespace(ResourceKeys.aslr());
            agWriter.RegisterNameSpace(_namespace_PackageClass);
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.ajbc()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.aqge()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.ajaw()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bank()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.banr()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bano()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.banp()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bann()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bamy()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.aqon()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bkpc()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bkrw()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.aqhd()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.banm()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.banq()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bann()));
            agWriter.RegisterNameSpace(CreateFormNamespace(ResourceKeys.auzn()));
            agWriter.RegisterNameSpace(CreateFormNamespace(ResourceKeys.bkpm()));
            agWriter.RegisterNameSpace(CreateFormNamespace(ResourceKeys.ajbb()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bklz()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bkly()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.aslv()));
            agWriter.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bkpo()));
        }

        private void DoCreateConfig()
        {
            System.Text.StringBuilder tablesStr = new System.Text.StringBuilder();
            // lastGenToFile starts as ahpr and is passed by ref, so GetSecondarySettingText can
            // replace it before ParseImports reads it.
            string lastGenToFile = ResourceKeys.ahpr();
            // Builds the configuration text from the current culture tag, the setting and the
            // project context, with tablesStr passed in for the call to fill.
            string configString = GlobalCacheDataUtil.GetSecondarySettingText(AppEnvironment.CultureTag, GetSetting(), ProjectContext(), ref lastGenToFile, tablesStr);
            AddNameSpaces(Writer());
            // Runs after the namespaces are registered and after the config text is built, since
            // it reads the value that call may have set.
            Writer().ParseImports(lastGenToFile);
            Writer().WriteLine();
            // The generated text is written unchanged, between two blank lines, inside the class
            // body.
            Writer().WriteString(configString);
            Writer().WriteLine();
        }
    }
}
