/*
 * Concrete page and setting generators for masters and menu pages, built on PageGeneratorBase and
 * SettingGeneratorBase. Each one sets its file base name, from the master's Name or the stored
 * page name, before calling the base InitializeWriter. The master page generator takes its columns
 * from the master's child items and uses a sheet namespace. The menu generators switch namespace,
 * suffix, header and columns depending on whether the target is a free page with a positive
 * FreeType.
 */
using System.Collections.Generic;
using App.Localization;
using CodeGen.Pages;
using Core2;
using DataAccess2;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;

namespace PageGeneration;

internal class MasterPageGenerator : PageGeneratorBase {
    private SysMaster _Master;

    /// <summary>
    /// The base name must be set before base.InitializeWriter, because the base class writes the
    /// class body and later the file path from FileBaseName.
    /// </summary>
    internal override void InitializeWriter() {
        SetFileBaseName(GetMaster().Name);
        base.InitializeWriter();
    }

    /// <summary>
    /// Registers a sheet namespace instead of the base class's sub-namespace. The returned key
    /// becomes the declared base type.
    /// </summary>
    internal override string WriteNamespace() {
        var tBaseName = ResourceKeys.btgg();
        ZmNameSpace tNameSpace = CreateSheetNamespace(tBaseName);
        Writer().WriteLine();
        Writer().RegisterNameSpace(tNameSpace);
        return tBaseName;
    }

    internal override string GetFileSuffix() {
        return ResourceKeys.benc();
    }

    internal override List<TemplateValues> GetColumns() {
        return GetMaster().GetChildItems();
    }

    /// <summary>
    /// Appends RootNamespaceName to the project's namespace rule.
    /// </summary>
    internal override ZmNameSpace GetRootSubNamespace() {
        return ProjectContext().GetNamespaceRule().NewSelfNameSpace([RootNamespaceName()]);
    }

    internal SysMaster GetMaster() {
        return _Master;
    }

    internal void SetMaster(SysMaster value) {
        _Master = value;
    }

    /// <summary>
    /// Writes the display name, a separator and a btgh call taking the base name, followed by a
    /// line break before the column lines.
    /// </summary>
    internal override void WriteHeader() {
        Writer().WriteString(GetDisplayName());
        Writer().WriteTypeSeparator();
        Writer().WriteCallWithPrefix(ResourceKeys.btgh(), [new ParamInfo(FileBaseName(), true)], true);
        Writer().WriteLine();
    }
}

/// <summary>
/// Uses the same base name and suffix as MasterPageGenerator. The setting file differs only by the
/// fixed key that SettingGeneratorBase.WriteFile adds.
/// </summary>
internal class MasterSettingGenerator : SettingGeneratorBase {
    private SysMaster _Master;

    internal override void InitializeWriter() {
        SetFileBaseName(GetMaster().Name);
        base.InitializeWriter();
    }

    internal override string GetFileSuffix() {
        return ResourceKeys.benc();
    }

    internal SysMaster GetMaster() {
        return _Master;
    }

    internal void SetMaster(SysMaster value) {
        _Master = value;
    }

    internal override ZmNameSpace GetRootSubNamespace() {
        return ProjectContext().GetNamespaceRule().NewSelfNameSpace([RootNamespaceName()]);
    }
}

internal class MenuPageGenerator : PageGeneratorBase {
    private string _PageName;

    internal override void InitializeWriter() {
        SetFileBaseName(GetPageName());
        base.InitializeWriter();
    }

    /// <summary>
    /// For a free page, the result depends only on FreeType: 0 gives false and 2 gives true. Any
    /// other target defers to the base rule.
    /// </summary>
    internal override bool IsSubsetEnabled() {
        if (PageDefinition().TargetType() == MenuTargetType.FreePage) {
            return PageDefinition().FreePage().FreeType > 0;
        }

        return base.IsSubsetEnabled();
    }

    /// <summary>
    /// Free pages use their page controls, and other targets use the definition's root nodes.
    /// </summary>
    internal override List<TemplateValues> GetColumns() {
        if (PageDefinition().TargetType() == MenuTargetType.FreePage) {
            return PageDefinition().FreePage().GetPageControls();
        }

        return PageDefinition().RootNodes();
    }

    internal override string WriteNamespace() {
        if (IsSubsetEnabled()) {
            var tBaseName = ResourceKeys.btgi();
            ZmNameSpace tNameSpace = CreateSheetNamespace(tBaseName);
            Writer().WriteLine();
            Writer().RegisterNameSpace(tNameSpace);
            return tBaseName;
        }

        return base.WriteNamespace();
    }

    internal override string GetFileSuffix() {
        if (IsSubsetEnabled()) {
            return ResourceKeys.avng();
        }

        return base.GetFileSuffix();
    }

    /// <summary>
    /// In subset mode the btgh call takes only the base name. Otherwise btgj takes the target name
    /// and the base name. Both branches then pass the display name to btgk.
    /// </summary>
    internal override void WriteHeader() {
        Writer().WriteString(GetDisplayName());
        Writer().WriteTypeSeparator();
        if (IsSubsetEnabled()) {
            Writer().WriteCallWithPrefix(ResourceKeys.btgh(), [new ParamInfo(FileBaseName(), true)], true);
        }
        else {
            Writer().WriteCallWithPrefix(ResourceKeys.btgj(), [new ParamInfo(PageDefinition().TargetName(), true), new ParamInfo(FileBaseName(), true)], true);
        }

        Writer().WriteLine();
        Writer().WriteCallWithPrefix(ResourceKeys.btgk(), [new ParamInfo(GetDisplayName())], true);
    }

    internal string GetPageName() {
        return _PageName;
    }

    internal void SetPageName(string value) {
        _PageName = value;
    }
}

internal class MenuSettingGenerator : SettingGeneratorBase {
    private string _PageName;

    internal override void InitializeWriter() {
        SetFileBaseName(GetPageName());
        base.InitializeWriter();
    }

    /// <summary>
    /// Repeats the page generator's rule so that the setting file picks the same suffix as its
    /// page.
    /// </summary>
    internal override bool IsSubsetEnabled() {
        if (PageDefinition().TargetType() == MenuTargetType.FreePage) {
            return PageDefinition().FreePage().FreeType > 0;
        }

        return base.IsSubsetEnabled();
    }

    internal override string GetFileSuffix() {
        if (IsSubsetEnabled()) {
            return ResourceKeys.avng();
        }

        return base.GetFileSuffix();
    }

    internal string GetPageName() {
        return _PageName;
    }

    internal void SetPageName(string value) {
        _PageName = value;
    }
}
