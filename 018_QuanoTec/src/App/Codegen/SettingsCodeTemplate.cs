/*
 * Generates one source file for a project setting. InitializeWriter finds the setting named after
 * the app and builds the file name from it. It then writes a header, using directives, the class
 * body and a namespace header, in that order, and resets the writer. The class body wraps the
 * setting's text, which a global cache utility produces together with an import list. Before that
 * text is written, a fixed set of namespaces is registered on the writer and the import list is
 * parsed.
 */
using System.Text;
using Core2;
using DataAccess2;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;

namespace App.Codegen
{
    internal class SettingsCodeTemplate : SheetCodeGenerator
    {
        /// <summary>
        /// Setting shared by the file-name step and the content step; null until SetSetting is
        /// called.
        /// </summary>
        private SysSetting setting;

        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            // Must run before the next line and before WriteClassBody, since both read Setting().
            SetSetting(ProjectContext().FindSettingByName(AppName()));
            SetFileBaseName(string.Concat(Setting().Name, ResourceKeys.bkot()));
            Writer().WriteWinPhpHeader();
            Writer().WriteLine();
            Writer().WriteUsingDirectives(this.GetRootSubNamespace());
            WriteClassBody();
            Writer().WriteNamespaceHeader(this.GetRootSubNamespace());
            // Called only after every part of the file has been written.
            Writer().Reset();
        }

        /// <summary>
        /// 当前配置
        /// </summary>
        internal SysSetting Setting()
        {
            return setting;
        }

        /// <summary>
        /// 设置当前配置
        /// </summary>
        internal void SetSetting(SysSetting value)
        {
            setting = value;
        }

        /// <summary>
        /// 写入类定义
        /// </summary>
        private void WriteClassBody()
        {
            Writer().WriteLine();
            Writer().WriteDocComment(ResourceKeys.bkpb(), null, System.Array.Empty<string>());
            // FileBaseName holds the setting name plus a suffix from InitializeWriter, so the type
            // is named after the setting.
            Writer().WriteTypeHeader(FileBaseName(), ResourceKeys.bkpc(), System.Array.Empty<string>());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            WriteSettingsContent();
            Writer().WriteLine();
            Writer().WriteEndToken();
        }

        /// <summary>
        /// 写入其他模块引用
        /// </summary>
        private void WriteModuleReferences(UiTransWriter u)
        {
            // Two category namespaces are registered first, then app-level and form-level ones.
            ZmNameSpace ns__nameSapce = this.CreateCategoryNamespace(ResourceKeys.bane());
            u.RegisterNameSpace(ns__nameSapce);
            ZmNameSpace ns__nameSapce1 = this.CreateCategoryNamespace(ResourceKeys.aslr());
            u.RegisterNameSpace(ns__nameSapce1);

            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.ajbc()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.aqge()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.ajaw()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bank()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.banr()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bano()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.banp()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bann()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bamy()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.aqon()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bkpc()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.aqhd()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.banm()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.banq()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bann()));

            u.RegisterNameSpace(CreateFormNamespace(ResourceKeys.auzn()));
            u.RegisterNameSpace(CreateFormNamespace(ResourceKeys.bkpm()));
            u.RegisterNameSpace(CreateFormNamespace(ResourceKeys.ajbb()));
            u.RegisterNameSpace(CreateFormNamespace(ResourceKeys.bkpn()));

            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bklz()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bkly()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.aslv()));
            u.RegisterNameSpace(CreateAppNamespace(ResourceKeys.bkpo()));
        }

        /// <summary>
        /// 目标命名空间
        /// </summary>
        internal override ZmNameSpace GetRootSubNamespace()
        {
            return base.GetRootSubNamespace();
        }

        /// <summary>
        /// 写入配置内容
        /// </summary>
        private void WriteSettingsContent()
        {
            StringBuilder sb = new System.Text.StringBuilder();
            // Starts as a resource value; it is passed by ref, so the utility may replace it, and
            // the final value is what gets parsed as imports.
            string cache_List = ResourceKeys.ahpr();
            // The StringBuilder is handed to the utility, which builds the text with the current
            // culture tag, the setting and the project context.
            string cache_text = GlobalCacheDataUtil.GetPrimarySettingText(AppEnvironment.CultureTag, Setting(), ProjectContext(), ref cache_List, sb);

            // Fixed module references go onto the writer before the setting's own imports are
            // parsed.
            WriteModuleReferences(Writer());
            Writer().ParseImports(cache_List);
            Writer().WriteLine();

            // The generated text is written as returned, after the imports and references are in
            // place.
            Writer().WriteString(cache_text);
            Writer().WriteLine();
        }
    }
}
