/*
 * Generates source files for pages and their settings through the shared Writer(), then saves the
 * text to disk. In both classes, InitializeWriter runs the base initialization and looks up the
 * setting named by the page definition's app name. It then writes the header and using directives,
 * builds the class body, writes the namespace header and finally calls Reset. PageGeneratorBase
 * builds a partial type with one field per column and a method that assigns each column.
 * Subclasses supply the columns and can change the namespace, file suffix and header.
 * SettingGeneratorBase writes only an empty partial type. WriteFile builds the path from the base
 * name, suffix, a fixed key and the language extension.
 */
using System.Collections.Generic;
using System.IO;
using App.Localization;
using CodeGeneration;
using Core2;
using DataAccess2;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using QuanoTec.ZmTemplate;
using DallaRen.Expressions;

namespace CodeGen.Pages;

internal abstract class PageGeneratorBase : ReportBaseAdapter {
    private SysSetting _Setting;

    /// <summary>
    /// Supplies the items behind both the field declarations and the assignment lines.
    /// WriteClassField and WriteClassMethod each call it once, so it must return the same items
    /// both times for every declared field to get a matching assignment.
    /// </summary>
    internal abstract List<TemplateValues> GetColumns();

    internal SysSetting GetSetting() {
        return _Setting;
    }

    internal void SetSetting(SysSetting value) {
        _Setting = value;
    }

    /// <summary>
    /// FileBaseName must already be set before this runs, because WriteClassBody and WriteFile both
    /// read it; the subclasses set it before calling here. The setting lookup happens before any
    /// output.
    /// </summary>
    internal override void InitializeWriter() {
        base.InitializeWriter();
        SetSetting(ProjectContext().FindSettingByName(PageDefinition().AppName()));
        Writer().WriteWinPhpHeader();
        Writer().WriteLine();
        Writer().WriteUsingDirectives(this.GetRootSubNamespace());
        WriteClassBody();
        Writer().WriteNamespaceHeader(this.GetRootSubNamespace());
        Writer().Reset();
    }

    /// <summary>
    /// Registers a sub-namespace built from a resource key and returns that same key.
    /// WriteClassBody uses the key as the base type of the partial declaration, so an override
    /// changes both together.
    /// </summary>
    internal virtual string WriteNamespace() {
        var tBaseName = ResourceKeys.bqdp();
        ZmNameSpace tNameSpace = CreateSubNamespace(tBaseName);
        Writer().WriteLine();
        Writer().RegisterNameSpace(tNameSpace);
        return tBaseName;
    }

    /// <summary>
    /// Fields come first, then the method, separated by blank lines. With no columns, the type
    /// still gets the data field and a method that holds only the header.
    /// </summary>
    private void WriteClassBody() {
        var tBaseName = WriteNamespace();
        Writer().WriteTypeDeclaration(FileBaseName(), ModifyFlags.Partial, tBaseName, []);
        Writer().WriteClosingToken();
        Writer().WriteLine();
        WriteClassField();
        Writer().WriteLine();
        WriteClassMethod();
        Writer().WriteLine();
        Writer().WriteEndToken();
    }

    /// <summary>
    /// Qualifies the same key that WriteClassField uses to declare the data field, so the generated
    /// calls refer to that field.
    /// </summary>
    internal virtual string GetDisplayName() {
        return Writer().QualifyName(ResourceKeys.ajbz());
    }

    /// <summary>
    /// For each column this writes the qualified variable name, a type separator and a qualified
    /// call on the column's language type, passing the column name and the display name. For
    /// example, two columns give two such lines between the header and the terminator.
    /// </summary>
    private void WriteClassMethod() {
        Writer().WriteMethodEnd(ResourceKeys.bqdq(), [new FunctionDef(ResourceKeys.bqdr(), ResourceKeys.akno()), new FunctionDef(ResourceKeys.awqz(), ResourceKeys.bqds())], ResourceKeys.ahxr(), ResourceKeys.bqdq(), LanguageModifiers.None, false, null, null);
        Writer().WriteLine();
        WriteHeader();

        foreach (var tField in GetColumns()) {
            Writer().NormalizeTypeName(tField.GetTemplateName());
            var tVarName = Writer().QualifyName(tField.Name);
            var tTypeName = Writer().MapToLanguageType(tField.GetTemplateName());

            Writer().WriteLine();
            Writer().WriteString(tVarName);
            Writer().WriteTypeSeparator();
            Writer().WriteQualifiedCall(tTypeName, [new ParamInfo(tField.Name, true)], GetDisplayName(), true);
        }

        Writer().WriteLine();
        Writer().WriteStatementTerminator();
    }

    /// <summary>
    /// Hook written right after the method opening and before the column lines. It is empty here.
    /// </summary>
    internal virtual void WriteHeader() {
    }

    /// <summary>
    /// Registers two app namespaces, then declares the data field, then one field per column typed
    /// by its normalized template name.
    /// </summary>
    private void WriteClassField() {
        ZmNameSpace tNameSpace = CreateAppNamespace(ResourceKeys.ajbc());
        Writer().RegisterNameSpace(tNameSpace);
        Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.ajaw()));

        var tDataName = ResourceKeys.ajbz();
        Writer().GetVariable(tDataName);

        Writer().WriteLine();
        Writer().WriteInternalDeclaration(tDataName, ResourceKeys.ajbc(), ResourceKeys.ahpr(), false, LanguageModifiers.None);

        foreach (var tField in GetColumns()) {
            var tTypeName = Writer().NormalizeTypeName(tField.GetTemplateName());
            var tVarName = Writer().GetVariable(tField.Name);

            Writer().WriteLine();
            Writer().WriteInternalDeclaration(tVarName, tTypeName, ResourceKeys.ahpr(), false, LanguageModifiers.None);
        }
    }

    internal TemplateEngine GetTemplateEngine() {
        return LanguageSet().Template;
    }

    internal virtual string GetFileSuffix() {
        return ResourceKeys.apxg();
    }

    /// <summary>
    /// The file name is the base name, then the suffix, then a fixed key, then the language
    /// extension. Overriding GetFileSuffix changes only the second part.
    /// </summary>
    internal override void WriteFile(string folder) {
        var tFilePath = Path.Combine(folder, string.Concat(FileBaseName(), GetFileSuffix(), ResourceKeys.aige(), Writer().GetLanguageFileExtension()));
        var source = GetWriterText();
        this.WriteTextFile(tFilePath, source, Writer().IsDynamicLanguage());
    }
}

/// <summary>
/// Initializes in the same order as PageGeneratorBase. Its body, however, is an empty partial type
/// deriving from a fixed key, with no fields or methods.
/// </summary>
internal class SettingGeneratorBase : ReportBaseAdapter {
    private SysSetting _Setting;

    internal SysSetting GetSetting() {
        return _Setting;
    }

    internal void SetSetting(SysSetting value) {
        _Setting = value;
    }

    internal override void InitializeWriter() {
        base.InitializeWriter();
        SetSetting(ProjectContext().FindSettingByName(PageDefinition().AppName()));
        Writer().WriteWinPhpHeader();
        Writer().WriteLine();
        Writer().WriteUsingDirectives(this.GetRootSubNamespace());
        WriteClassBody();
        Writer().WriteNamespaceHeader(this.GetRootSubNamespace());
        Writer().Reset();
    }

    private void WriteClassBody() {
        Writer().WriteTypeDeclaration(FileBaseName(), ModifyFlags.Partial, ResourceKeys.ahpr(), []);
        Writer().WriteClosingToken();
        Writer().WriteLine();
        Writer().WriteEndToken();
    }

    internal TemplateEngine GetTemplateEngine() {
        return LanguageSet().Template;
    }

    internal virtual string GetFileSuffix() {
        return ResourceKeys.apxg();
    }

    /// <summary>
    /// The fixed key between the suffix and the extension differs from the one used in
    /// PageGeneratorBase.WriteFile.
    /// </summary>
    internal override void WriteFile(string folder) {
        var tFilePath = Path.Combine(folder, string.Concat(FileBaseName(), GetFileSuffix(), ResourceKeys.bqdt(), Writer().GetLanguageFileExtension()));
        var source = GetWriterText();
        this.WriteTextFile(tFilePath, source, Writer().IsDynamicLanguage());
    }
}
