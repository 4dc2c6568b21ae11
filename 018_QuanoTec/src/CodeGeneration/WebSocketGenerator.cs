/*
 * Two sheet generators that build a single class each through Writer(). WebSocketGenerator turns a
 * SysSetWebSocket into a class that derives from a registered app type. Its body holds a start
 * script, a doc comment, two attributes, a message handler, a constructor, extra body code,
 * autowired fields and a cleanup script, written in that order. AppInfoGenerator writes a
 * fixed-name class with one method. That method emits lines built from the project's global
 * settings and current theme, and the file is saved under a folder suffix. Each generator needs
 * its input set before InitializeWriter, then WriteFile saves the result.
 */
using Core2;
using DataAccess2;
using Utilities;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;

namespace CodeGeneration;

internal class WebSocketGenerator : SheetCodeGenerator {
    private SysSetWebSocket _WebSocket;

    internal SysSetWebSocket GetWebSocket() {
        return _WebSocket;
    }

    internal void SetWebSocket(SysSetWebSocket value) {
        _WebSocket = value;
    }

    /// <summary>
    /// SetWebSocket must be called first, because its Name becomes the file base name. Unlike the
    /// page generators, the base name here is set after base.InitializeWriter and before the body
    /// is written.
    /// </summary>
    internal override void InitializeWriter() {
        base.InitializeWriter();
        SetFileBaseName(GetWebSocket().Name);
        Writer().WriteWinPhpHeader();
        Writer().WriteLine();
        Writer().WriteUsingDirectives(this.GetRootSubNamespace());
        WriteClassBody();
        Writer().WriteNamespaceHeader(this.GetRootSubNamespace());
        Writer().WriteLine();
        Writer().Reset();
    }

    internal override ZmNameSpace GetRootSubNamespace() {
        return base.GetRootSubNamespace();
    }

    private void WriteClassBody() {
        Writer().RegisterNameSpace(CreateFormNamespace(ResourceKeys.ajbb()));
        Writer().RegisterNameSpace(CreateFormNamespace(ResourceKeys.bkpn()));
        Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.ajbc()));
        Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.ajaw()));
        Writer().RegisterNameSpace(CreateFormNamespace(ResourceKeys.auzn()));
        Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.aqhd()));
        Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.blbe()));
        Writer().RegisterNameSpace(CreateFormNamespace(ResourceKeys.bkpm()));
        // The start script is emitted after the namespaces are registered and before the type
        // declaration.
        WriteJoinedFile(GetWebSocket().GetStartScript());

        Writer().WriteLine();
        Writer().WriteDocComment(GetWebSocket().Alias + ResourceKeys.blbf(), null, []);
        Writer().WriteLine();
        // The second attribute argument is the base name with its first letter lowered, so
        // "ChatSocket" becomes "chatSocket".
        Writer().WriteSimpleAttribute(ResourceKeys.bklx(), [ResourceKeys.aizf(), CaseConverter.LowerFirstLetter(FileBaseName())]);
        Writer().WriteLine();
        Writer().WriteSimpleAttribute(ResourceKeys.blbg(), []);
        Writer().WriteLine();
        // The base type uses the same key as one of the app namespaces registered above.
        Writer().WriteTypeHeader(FileBaseName(), ResourceKeys.blbe(), []);
        Writer().WriteClosingToken();
        Writer().WriteLine();

        Writer().WriteLine();
        // Members are written as the message handler, the constructor, the extra-info code and the
        // autowired fields. The cleanup script follows, and the end token closes the type.
        WriteMessageHandler(Writer());
        Writer().WriteLine();
        WriteConstructor(Writer());
        Writer().WriteLine();
        this.WriteBodyCode(Writer(), GetWebSocket().ExtraInfo);
        Writer().WriteLine();
        Writer().WriteAutowiredFields();
        WriteScriptBody(GetWebSocket().GetCleanupScript());
        Writer().WriteLine();
        Writer().WriteEndToken();
    }

    /// <summary>
    /// Writes an override with two parameters whose body comes from the MessageScript text via the
    /// legacy body writer.
    /// </summary>
    private void WriteMessageHandler(UiTransWriter writer) {
        var tMethodName = ResourceKeys.asmi();
        writer.WriteMethodEnd(tMethodName, [new FunctionDef(ResourceKeys.blbh(), ResourceKeys.ajbc(), ResourceKeys.blbi()), new FunctionDef(ResourceKeys.alfm(), ResourceKeys.aipx(), ResourceKeys.blbj())], ResourceKeys.ahxr(), ResourceKeys.blbk(), LanguageModifiers.Override, false, null, null);
        writer.WriteLine();
        this.WriteBodyCodeLegacy(writer, GetWebSocket().MessageScript);
        writer.WriteLine();
        writer.WriteStatementTerminator();
    }

    /// <summary>
    /// Writes an override whose body makes three prefixed calls with the base name, Name and Alias.
    /// InitializeWriter sets the base name from Name, so the first two calls receive the same
    /// value.
    /// </summary>
    private void WriteConstructor(UiTransWriter writer) {
        var tMethodName = ResourceKeys.blbl();
        writer.WriteMethodEnd(tMethodName, null, ResourceKeys.ahxr(), ResourceKeys.blbm(), LanguageModifiers.Override, false, null, null);
        writer.WriteLine();
        writer.WriteCallWithPrefix(ResourceKeys.asly(), [new ParamInfo(FileBaseName(), true)], true);
        writer.WriteLine();
        writer.WriteCallWithPrefix(ResourceKeys.blbn(), [new ParamInfo(GetWebSocket().Name, true)], true);
        writer.WriteLine();
        writer.WriteCallWithPrefix(ResourceKeys.blbo(), [new ParamInfo(GetWebSocket().Alias, true)], true);
        writer.WriteLine();
        writer.WriteStatementTerminator();
    }
}

internal class AppInfoGenerator : SheetCodeGenerator {
    private string _AppName;

    internal string GetAppName() {
        return _AppName;
    }

    internal void SetAppName2(string value) {
        _AppName = value;
    }

    /// <summary>
    /// Uses the project's namespace rule directly as the root, with no added segment.
    /// </summary>
    internal override ZmNameSpace GetRootSubNamespace() {
        return ProjectContext().GetNamespaceRule();
    }

    /// <summary>
    /// The base name is a fixed key, so every project gets the same class and file name.
    /// </summary>
    internal override void InitializeWriter() {
        base.InitializeWriter();
        SetFileBaseName(ResourceKeys.blbp());
        Writer().WriteWinPhpHeader();
        Writer().WriteLine();
        Writer().WriteUsingDirectives(this.GetRootSubNamespace());
        WriteClassBody();
        Writer().WriteNamespaceHeader(this.GetRootSubNamespace());
        Writer().Reset();
    }

    private void WriteClassBody() {
        Writer().RegisterNameSpace(this.CreateNamespaceFromParts([ResourceKeys.auow(), ResourceKeys.blbq(), ResourceKeys.blbr(), ResourceKeys.blbs()]));
        Writer().WriteLine();
        Writer().WriteTypeHeader(FileBaseName(), null, []);
        Writer().WriteClosingToken();
        Writer().WriteLine();
        WriteInfoMethod();
        Writer().WriteLine();
        Writer().WriteEndToken();
    }

    /// <summary>
    /// Each line is a prefix key plus a setting value plus a closing key. Because C# string
    /// concatenation treats null as empty, a missing ManufacturerWebsiteUrl or similar value still
    /// yields the line with nothing between prefix and close. A final fixed line and the terminator
    /// end the method.
    /// </summary>
    private void WriteInfoMethod() {
        Writer().WriteFullMethod(ResourceKeys.blbt(), [new FunctionDef(ResourceKeys.blbu(), ResourceKeys.blbs())], ResourceKeys.ahxr(), ResourceKeys.blbv(), LanguageModifiers.None, true, null, null);
        Writer().WriteLine();
        Writer().WriteClosingToken();
        Writer().WriteLine();
        Writer().WriteString(ResourceKeys.blbw() + ProjectContext().GetGlobalSettings().ModuleCode + ResourceKeys.apjl());
        Writer().WriteLine();
        Writer().WriteString(ResourceKeys.blbx() + ProjectContext().GetGlobalSettings().Manufacturer + ResourceKeys.apjl());
        Writer().WriteLine();
        Writer().WriteString(ResourceKeys.blby() + ProjectContext().GetGlobalSettings().WebsiteUrl + ResourceKeys.apjl());
        Writer().WriteLine();
        Writer().WriteString(ResourceKeys.blbz() + ProjectContext().GetGlobalSettings().RunVersionCode + ResourceKeys.apjl());
        Writer().WriteLine();
        Writer().WriteString(ResourceKeys.blca() + ProjectContext().GetGlobalSettings().NamePackageDot + ResourceKeys.apjl());
        Writer().WriteLine();
        Writer().WriteString(ResourceKeys.blcb() + ProjectContext().GetCurrentTheme().ThemeDefault + ResourceKeys.apjl());
        Writer().WriteLine();
        Writer().WriteString(ResourceKeys.blcc());
        Writer().WriteLine();
        Writer().WriteStatementTerminator();
    }

    /// <summary>
    /// The folder and key are joined with string.Concat, not Path.Combine, so any separator must
    /// come from the key itself.
    /// </summary>
    internal override void WriteFile(string folder) {
        this.WriteFileInFolder(string.Concat(folder, ResourceKeys.blcd()), Writer().IsDynamicLanguage());
    }
}
