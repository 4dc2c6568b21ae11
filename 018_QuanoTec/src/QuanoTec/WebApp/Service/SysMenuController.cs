/*
 * Serves the menu administration actions behind the SysMenu route: create, read, update and delete
 * of SysMenu records through the MenuService and PackageFunService singletons, and menu trees
 * returned as nested JSON. It also handles a two-step batch import from indented text, an export
 * of the menu tree, an Excel price sheet and a flat price table. Each public action reads its
 * arguments or the posted body and calls services that append errors to a shared StringBuilder. It
 * then writes one JSON response with a success flag. The batch import parses and merges the text
 * in batchAddParseText, and saveBatchAdd then writes a tree given under the same keys that step
 * returns. The tree export and the price table load each app setting's menu root through
 * LoadMenuRoot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ActionRoutes;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Services;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using QuanoTec.WebStart.Controllers;
using CSHotUpgrade.Web.WebCom;

namespace QuanoTec.WebApp.Service;

/// <summary>
/// Each public void method is an action reached under this route pattern and writes exactly one
/// JSON response to Context. A failure response carries whatever the called services appended to
/// errMsg, which may be nothing.
/// </summary>
[DesignRoute("SysMenu/[action].aspx")]
public class SysMenuController : WebAppServiceBase
{
    /// <summary>
    /// Holds the highest level value CreateTreeJSON has been called with on this instance. The code
    /// here only ever raises it.
    /// </summary>
    private int _actualMaxLeve = 0;


    /// <summary>
    /// Builds a SysMenu from the posted fields, gives it a fresh GUID as SNO, and saves it together
    /// with its package functions. Any SNO in the posted data is overwritten by the new GUID.
    /// </summary>
    public void addData()
    {
        var errMsg = new StringBuilder();
        var menu = new SysMenu();
        if (ModelFromPostData(menu, ref errMsg))
        {
            menu.SNO = AppEnvironment.NewGuidString();
            if (string.IsNullOrEmpty(menu.Route))
            {
                // An empty route is replaced by Runtime.SEED before the non-empty check below, so
                // that check tests the replaced value rather than the posted one.
                menu.Route = Runtime.SEED;
            }

            if (InputValidator.RequireNonEmpty(CurrentSession.GetCultureId(), menu.Route, string.Empty, ref errMsg))
            {
                if (BasicInstance<MenuService>.Instance.AddRecord(CurrentSession.GetCultureId(), menu, ref errMsg))
                {
                    // Package functions are saved only after the menu row exists. The response
                    // reports success once AddRecord succeeds, whatever SaveChildren returns.
                    BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetCultureId(), menu,
                        menu.PackageFuns, ref errMsg);
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }
        }

        // Reached when model binding, route validation or AddRecord fails; errMsg holds what those
        // calls appended.
        JSON.WriteResponseWithBuilder(Context, false, errMsg);
    }

    /// <summary>
    /// Recursively turns a menu and all its descendants into the nested JSON the tree reads,
    /// building the Childs array depth first. The root is called with level 0, its children with 1,
    /// and so on; the level only feeds _actualMaxLeve.
    /// </summary>
    public JSON CreateTreeJSON(SysMenu menu, int level)
    {
        if (level > _actualMaxLeve)
        {
            _actualMaxLeve = level;
        }

        var children = new List<JSON>();
        level = level + 1;
        foreach (var subMenu in menu.GetChildren())
        {
            var subMenuJson = CreateTreeJSON(subMenu, level);
            children.Add(subMenuJson);
        }

        var strVal = string.Empty;
        // StrVal depends on how the menu opens. Form and Report targets carry the Css value, Url
        // targets carry Tag, and any other target type leaves it empty. For example, a Url menu
        // whose Tag is "/help" yields StrVal "/help".
        switch (menu.TargetType)
        {
            case MenuTargetType.Form:
                strVal = menu.Css;
                break;
            case MenuTargetType.Url:
                strVal = menu.Tag;
                break;
            case MenuTargetType.Report:
                strVal = menu.Css;
                break;
        }

        return new JSON()
            .AddString("SNO", menu.SNO)
            .AddString("Name", menu.Name)
            .AddEnum("Type", menu.IconType)
            .AddString("OpenType", menu.Target)
            .AddObject("OpenWindow",
                new JSON().AddEnum("Type", menu.TargetType).AddEnum("DefaultSize", menu.TargetLayout).AddString("StrVal",
                    strVal))
            .AddArray("Childs", children);
    }

    /// <summary>
    /// An empty id fails without calling RemoveRecord, so the failure response then has an empty
    /// message.
    /// </summary>
    public void deleteData(string id)
    {
        var errMsg = new StringBuilder();
        var delmod = new SysMenu {SNO = id};
        if (!string.IsNullOrEmpty(id) && BasicInstance<MenuService>.Instance.RemoveRecord(CurrentSession.GetCultureId(), delmod, ref errMsg))
        {
            JSON.WriteResponse(Context, true);
            return;
        }

        JSON.WriteResponseWithBuilder(Context, false, errMsg);
    }

    /// <summary>
    /// Loads one menu by SNO and passes it to PackageFunService.AddRecord, then serialises it into
    /// a ZmHash for the response. The outcome of that AddRecord call does not change the response.
    /// </summary>
    public void getData(string id)
    {
        var errMsg = new StringBuilder();
        var arg = new SysMenu {SNO = id};
        if (!string.IsNullOrEmpty(id))
        {
            if (BasicInstance<MenuService>.Instance.FetchRecord(CurrentSession.GetCultureId(), arg, out var menu, ref errMsg))
            {
                BasicInstance<PackageFunService>.Instance.AddRecord(CurrentSession.GetCultureId(), menu, ref errMsg);
                var dhash = new ZmHash();
                menu.WriteData(dhash);
                JSON.WriteResponseWithHash(Context, true, dhash);
                return;
            }
        }

        JSON.WriteResponseWithBuilder(Context, false, errMsg);
    }

    /// <summary>
    /// Works like getDataTreeAll, but calls LoadMenuRoot with false and an empty AppNO instead of
    /// true and the requested AppNO.
    /// </summary>
    private void innerGetTreeMenus()
    {
        var errMsg = new StringBuilder();
        if (BasicInstance<MenuService>.Instance.LoadMenuRoot(CurrentSession, false, string.Empty, out var menus_root,
                ref errMsg))
        {
            var json = CreateTreeJSON(menus_root, 0);
            JSON.WriteResponseWithData(Context, true, json);
            return;
        }

        JSON.WriteResponseWithBuilder(Context, false, errMsg);
    }


    /// <summary>
    /// Returns the whole menu tree of the given AppNO as nested JSON from CreateTreeJSON, starting
    /// at level 0 on the loaded root.
    /// </summary>
    public void getDataTreeAll(string AppNO)
    {
        var errMsg = new StringBuilder();
        if (BasicInstance<MenuService>.Instance.LoadMenuRoot(CurrentSession, true, AppNO, out var menus_root, ref errMsg))
        {
            var json = CreateTreeJSON(menus_root, 0);
            JSON.WriteResponseWithData(Context, true, json);
            return;
        }

        JSON.WriteResponseWithBuilder(Context, false, errMsg);
    }

    /// <summary>
    /// Updates an existing menu from the posted fields, keeping the posted SNO, then re-saves its
    /// package functions. As in addData, the result of SaveChildren does not affect the response.
    /// </summary>
    public void updateData()
    {
        var errMsg = new StringBuilder();
        var menu = new SysMenu();
        if (ModelFromPostData(menu, ref errMsg))
        {
            if (BasicInstance<MenuService>.Instance.UpdateRecord(CurrentSession.GetCultureId(), menu, ref errMsg))
            {
                BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetCultureId(), menu,
                    menu.PackageFuns, ref errMsg);
                JSON.WriteResponse(Context, true);
                return;
            }
        }

        JSON.WriteResponseWithBuilder(Context, false, errMsg);
    }

    /// <summary>
    /// Unlike updateData, this goes through MenuService.UpdateMenu and leaves package functions
    /// untouched.
    /// </summary>
    public void updateParent()
    {
        var errMsg = new StringBuilder();
        var mod = new SysMenu();
        if (ModelFromPostData(mod, ref errMsg))
        {
            if (BasicInstance<MenuService>.Instance.UpdateMenu(CurrentSession.GetCultureId(), mod, ref errMsg))
            {
                JSON.WriteResponse(Context, true);
                return;
            }
        }

        JSON.WriteResponseWithBuilder(Context, false, errMsg);
    }

    /// <summary>
    /// Second step of the batch import. It reads menuTreeHash and mergePathData, the same key names
    /// batchAddParseText puts in its result, and writes the tree through MenuService.AddMenuTree.
    /// </summary>
    public void saveBatchAdd()
    {
        var errMsg = new StringBuilder();
        var poststr = GetPostString(Request);
        // A body that is empty or has no closing brace cannot be a JSON object, so it is rejected
        // before parsing. errMsg is still empty at this point.
        if (string.IsNullOrEmpty(poststr) || !poststr.Contains('}'))
        {
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
            return;
        }

        var zargs = JsonHelper.JsonToHash(poststr);
        var pathSeed = zargs.GetStringValue("PathSeed");
        var appNO = zargs.GetStringValue("AppNO");
        var mergeIndex = zargs.GetIntValue("mergeIndex");
        var mergePathData = zargs.GetHashValue("mergePathData");
        var menuTreeHashList = zargs.GetHashListValue("menuTreeHash");
        var zrslt = new ZmHash();
        if (innerSaveBatchAdd(pathSeed, appNO, mergeIndex, mergePathData, menuTreeHashList, zrslt, errMsg))
        {
            JSON.WriteResponseWithHash(Context, true, zrslt);
            return;
        }

        JSON.WriteResponseWithBuilder(Context, false, errMsg);
    }

    /// <summary>
    /// Chooses the base path: Runtime.SEED normally, and pathSeed only when mergeIndex is 0 or
    /// negative. The tree is then added starting at depth 0.
    /// </summary>
    private bool innerSaveBatchAdd(string pathSeed, string appNO, int mergeIndex, ZmHash mergePathData,
        ZmHashList menuTreeHashList, ZmHash zrslt, StringBuilder errMsg)
    {
        var path = Runtime.SEED;
        if (mergeIndex < 1)
        {
            path = pathSeed;
        }

        return BasicInstance<MenuService>.Instance.AddMenuTree(CurrentSession.GetCultureId(), appNO, path, mergePathData,
            menuTreeHashList, 0,
            ref errMsg);
    }

    /// <summary>
    /// First step of the batch import. It parses indented menu text into a tree, merges it with the
    /// app's existing menus by name, and returns the result without writing anything.
    /// </summary>
    public void batchAddParseText()
    {
        var errMsg = new StringBuilder();
        var poststr = GetPostString(Request);
        if (string.IsNullOrEmpty(poststr) || !poststr.Contains('}'))
        {
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
            return;
        }

        var zargs = JsonHelper.JsonToHash(poststr);
        var pathSeed = zargs.GetStringValue("PathSeed");
        var appNO = zargs.GetStringValue("AppNO");
        var mergeIndex = zargs.GetIntValue("mergeIndex");
        var menuText = zargs.GetStringValue("menuText");
        var mergePathData = new ZmHash();
        if (innerTestBatchAdd(pathSeed, appNO, mergeIndex, menuText, mergePathData, errMsg))
        {
            JSON.WriteResponseWithHash(Context, true, mergePathData);
            return;
        }

        JSON.WriteResponseWithBuilder(Context, false, errMsg);
    }

    /// <summary>
    /// Builds the import preview in mergePathData. isMerge and mergePathNames report lines that had
    /// to be dropped, menuTreeHash holds the merged tree, and showPath holds the SNO keys of parsed
    /// lines that were neither dropped nor matched to an existing menu.
    /// </summary>
    private bool innerTestBatchAdd(string pathSeed, string appNO, int mergeIndex, string menuText,
        ZmHash mergePathData, StringBuilder errMsg)
    {
        mergePathData.Set("isMerge", false);
        var lines = new ZmHashList();
        var pathSet = new ZmHash();
        using (var reader = new StringReader(menuText))
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // Blank or whitespace-only lines are skipped, and lines that innerParseTreeLine
                // rejects are dropped without an error.
                if (string.IsNullOrEmpty(line.Trim()))
                {
                    continue;
                }

                var hline = new ZmHash();
                if (innerParseTreeLine(line, hline))
                {
                    pathSet.Add(hline.GetStringValue("SNO"), true);
                    lines.Add(hline);
                }
            }
        }

        // Input with no usable lines fails with a localized message.
        if (lines.Count < 1)
        {
            errMsg.Append(I18N.Get("WebApp.ConfMenu039"));
            return false;
        }

        // Only three levels are kept. The first line's indent is the top level for the whole text,
        // and any later line at or above that indent starts a new top node. The first deeper line
        // after a top node fixes the second level, and lines deeper than that form a third level.
        var menuTreeLines = new ZmHashList();
        var actLevel = -1;
        var sameParentLevel = -1;
        var parentNode = new ZmHashList();
        var childrenNode = new ZmHashList();
        foreach (var cline in lines)
        {
            var clevel = cline.GetIntValue("Level");
            if (actLevel < 0)
            {
                actLevel = clevel;
                menuTreeLines.Add(cline);
                parentNode = new ZmHashList();
                cline.Add("Childs", parentNode);
                sameParentLevel = -1;
            }
            else
            {
                if (clevel > actLevel)
                {
                    if (sameParentLevel < 0)
                    {
                        sameParentLevel = clevel;
                        parentNode.Add(cline);
                        childrenNode = new ZmHashList();
                        cline.Add("Childs", childrenNode);
                    }
                    else if (clevel > sameParentLevel)
                    {
                        // Third-level lines are kept under the latest second-level node only when
                        // mergeIndex is positive. Otherwise they are removed from pathSet, isMerge
                        // is set, and each name is appended after a CRLF to mergePathNames. For
                        // example, "A", " B", "  C", " D", "E" gives A{B,D} and E, with C either
                        // under B or listed as dropped.
                        if (mergeIndex > 0)
                        {
                            childrenNode.Add(cline);
                        }
                        else
                        {
                            pathSet.Remove(cline.GetStringValue("SNO"));
                            mergePathData.Set("isMerge", true);
                            mergePathData.Set("mergePathNames",
                                mergePathData.GetStringValue("mergePathNames") + "\r\n" +
                                cline.GetStringValue("Name"));
                        }
                    }
                    else
                    {
                        // A line deeper than the top level but not deeper than the current second
                        // level joins the same top node's children.
                        parentNode.Add(cline);
                    }
                }
                else
                {
                    // Resets sameParentLevel so that the next deeper line again fixes the second
                    // level, this time for the new top node.
                    menuTreeLines.Add(cline);
                    parentNode = new ZmHashList();
                    cline.Add("Childs", parentNode);
                    sameParentLevel = -1;
                }
            }
        }

        //-------同名节点处理
        List<SysMenu> existMenus = new List<SysMenu>();
        // Existing menus are read with a fresh session set to the application culture rather than
        // the caller's session.
        var uSession = new UserSession();
        uSession.SetCultureId(AppEnvironment.CultureTag);
        SysMenu menus_root = null;
        if (BasicInstance<MenuService>.Instance.LoadMenuRoot(uSession, true, appNO, out menus_root, ref errMsg))
        {
            if (menus_root.GetChildren() != null)
            {
                existMenus = menus_root.GetChildren();
                // With a positive mergeIndex, the comparison uses the children of the top menu
                // whose SNO equals pathSeed, so the import merges one level down. If no top menu
                // matches, all top menus are used.
                if (mergeIndex > 0)
                {
                    foreach (var exist in menus_root.GetChildren())
                    {
                        if (exist.SNO == pathSeed)
                        {
                            existMenus = exist.GetChildren() == null ? new List<SysMenu>() : exist.GetChildren();
                        }
                    }
                }
            }
        }

        // Runs after the tree is built, so matching sees the final three-level structure.
        innerAddSameParentName(existMenus, menuTreeLines, pathSet);
        mergePathData.Add("menuTreeHash", menuTreeLines);
        mergePathData.Add("showPath", pathSet);
        return true;
    }


    /// <summary>
    /// Walks the existing menus level by level against the parsed lines at the same level. A parsed
    /// node whose name equals an existing menu's is kept, removed from pathMark and merged
    /// recursively. An existing menu with no match is inserted as a node with its real SNO, fromDB
    /// true and its own subtree, so the preview shows the full resulting tree.
    /// </summary>
    private void innerAddSameParentName(List<SysMenu> existMenus, ZmHashList parentLines, ZmHash pathMark)
    {
        foreach (var exist in existMenus)
        {
            var hparent = innerGetSameParentName(parentLines, exist.Name);
            if (hparent != null)
            {
                pathMark.Remove(hparent.GetStringValue("SNO"));
                innerAddSameParentName(exist.GetChildren(), hparent.GetHashListValue("Childs"), pathMark);
            }
            else
            {
                var nhash = new ZmHash();
                nhash.Add("fromDB", true);
                nhash.Add("Name", exist.Name);
                nhash.Add("SNO", exist.SNO);
                var hcld = new ZmHashList();
                nhash.Add("Childs", hcld);
                parentLines.Add(nhash);
                innerAddSameParentName(exist.GetChildren(), hcld, pathMark);
            }
        }
    }

    /// <summary>
    /// Returns the first line whose Name equals name exactly, with case counting, or null for a
    /// null or empty list. Later lines with the same name are never returned.
    /// </summary>
    private ZmHash innerGetSameParentName(ZmHashList lines, string name)
    {
        if (lines == null || lines.Count < 1)
        {
            return null;
        }

        foreach (var line in lines)
        {
            if (line.GetStringValue("Name") == name)
            {
                return line;
            }
        }

        return null;
    }

    /// <summary>
    /// Reads one text line into hline, counting indentation before the name. A tab adds 8, and a
    /// '#' or any other whitespace character adds 1, so "\t##Orders" gives Level 10 and Name
    /// "Orders". Every parsed line is marked fromDB true and given SNO.NEW.
    /// </summary>
    private bool innerParseTreeLine(string line, ZmHash hline)
    {
        var i = 0;
        var level = 0;

        for (; i < line.Length; i++)
        {
            var c = line[i];
            if (c == '\t')
            {
                level = level + 8;
                continue;
            }

            if (c == '#' || char.IsWhiteSpace(c))
            {
                level++;
                continue;
            }

            break;
        }

        // An unindented line keeps its text unchanged, while an indented one is trimmed. When the
        // indent covers the whole line or leaves only one character, the line is rejected; for
        // example, "  A" gives i = 2 with length 3.
        var name = line;
        if (i > 0)
        {
            if (i >= line.Length - 1)
            {
                return false;
            }

            name = line.Substring(i).Trim();
        }

        hline.Add("fromDB", true);
        hline.Add("Name", name);
        hline.Add("SNO", SNO.NEW);
        hline.Add("Level", level);
        return true;
    }


    /// <summary>
    /// Exports the menu tree through ProjectConfigExporter. GetTreeHash builds the tree for AppNO,
    /// or for every app when AppNO is empty, limited to exportLevel, and the hash the exporter
    /// returns is sent back.
    /// </summary>
    public void doExport()
    {
        var errMsg = new StringBuilder();
        var poststr = GetPostString(Request);
        if (string.IsNullOrEmpty(poststr) || !poststr.Contains('}'))
        {
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
            return;
        }

        var zargs = JsonHelper.JsonToHash(poststr);
        var successful = true;
        var exportType = zargs.GetStringValue("exportType");

        var appNO = zargs.GetStringValue("AppNO");
        var exportLevel = zargs.GetIntValue("exportLevel");
        var treeInfo = GetTreeHash(appNO, exportLevel);
        // Export type "2" stores the posted settings through SaveConfig before the document is
        // produced.
        if (exportType == "2")
        {
            ProjectConfigExporter.SaveConfig(zargs);
        }

        var zrslt = ProjectConfigExporter.ExportDocument(exportType, treeInfo, zargs);
        if (successful)
        {
            JSON.WriteResponseWithHash(Context, true, zrslt);
            return;
        }

        JSON.WriteResponseWithBuilder(Context, false, errMsg);
    }

    /// <summary>
    /// Builds the price spreadsheet from the posted menuTreeData rows and returns the file URL that
    /// innerExportMenuPrice produces.
    /// </summary>
    public void exportMenuPrice()
    {
        var errMsg = new StringBuilder();
        var poststr = GetPostString(Request);
        if (string.IsNullOrEmpty(poststr) || !poststr.Contains('}'))
        {
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
            return;
        }

        var zargs = JsonHelper.JsonToHash(poststr);
        var successful = true;
        var exportType = zargs.GetIntValue("exportType");
        var viewType = zargs.GetIntValue("viewType");
        var edu = zargs.GetDoubleValue("Edu");
        var eduAddUnit = zargs.GetDoubleValue("EduAddUnit");
        var eduAddSub = zargs.GetDoubleValue("EduAddSub");
        var menuTreeData = zargs.GetHashListValue("menuTreeData");
        var zrslt = innerExportMenuPrice(exportType, viewType, edu, eduAddUnit, eduAddSub, menuTreeData);
        if (successful)
        {
            JSON.WriteResponseWithHash(Context, true, zrslt);
            return;
        }

        JSON.WriteResponseWithBuilder(Context, false, errMsg);
    }

    /// <summary>
    /// Writes an Excel file under wwwroot and returns its URL under the key path. The file name
    /// joins the project title, a suffix that differs for exportType 0 and any other value, a
    /// timestamp and the Excel extension. It is placed in the project's id subfolder when that id
    /// string is non-empty, and the URL uses forward slashes.
    /// </summary>
    private ZmHash innerExportMenuPrice(int exportType, int viewType, double edu, double eduAddUnit, double eduAddSub,
        ZmHashList menuData)
    {
        var zrslt = new ZmHash();
        var prePJName = AppEnvironment.CurProject.Title + (exportType == 0 ? I18N.Get("WebApp.ConfMenu080") : I18N.Get("WebApp.ConfMenu081"));
        var fileName = prePJName + DateTime.Now.ToString(I18N.Get("Fmt.DateFileName")) + I18N.Get("FN.EXCEL.EXT");
        var subPath = AppEnvironment.ProjectIdString(AppEnvironment.CurProject);
        if (!string.IsNullOrEmpty(subPath))
        {
            fileName = Path.Combine(subPath, fileName);
        }

        var serverPhysicalPath = Path.Combine(AppEnvironment.WwwrootFullPath(), fileName);
        var fileUrl = AppEnvironment.DefaultIndexFile() + I18N.Get("App.ConfMenu003") + fileName.Replace('\\', '/');
        var menuMsg = new ZmHash();
        menuMsg.Add("menu-name", I18N.Get("App.ConfMenu009"));
        menuMsg.Add("price-name", I18N.Get("App.ConfMenu011"));
        menuMsg.Add("unit-base", I18N.Get("Msg.ExportData002"));
        menuMsg.Add("unit-add-unit", I18N.Get("App.ConfMenu012"));
        menuMsg.Add("unit-add-sub", I18N.Get("App.ConfMenu013"));
        menuMsg.Add("expression", I18N.Get("App.ConfMenu014"));

        var dataValues = new ZmHashList();
        var unitPriceMasterMenu = Runtime.SEED;
        var unitPriceMasterPrice = Runtime.SEED;
        // A menu name equal to the previous row's is replaced by Runtime.SEED. A repeated price
        // name is replaced only when this row's menu name is then null or empty, and an empty
        // price name resets the remembered price.
        foreach (var linemenu in menuData)
        {
            //判断是否要填充为空（合并显示）
            var menuName = linemenu.GetStringValue("menu-name");
            var priceName = linemenu.GetStringValue("price-name");
            if (string.IsNullOrEmpty(unitPriceMasterMenu))
            {
                unitPriceMasterMenu = menuName;
            }
            else
            {
                if (menuName == unitPriceMasterMenu)
                {
                    menuName = Runtime.SEED;
                }
                else
                {
                    unitPriceMasterMenu = menuName;
                }
            }

            if (string.IsNullOrEmpty(priceName))
            {
                unitPriceMasterPrice = priceName;
            }
            else
            {
                if (priceName == unitPriceMasterPrice && string.IsNullOrEmpty(menuName))
                {
                    priceName = Runtime.SEED;
                }
                else
                {
                    unitPriceMasterPrice = priceName;
                }
            }

            // The expression column is always Runtime.SEED, and the three unit columns are copied
            // unchanged from the posted row.
            var expressionData = new ZmHash();
            expressionData.Add("menu-name", menuName);
            expressionData.Add("price-name", priceName);
            expressionData.Add("unit-base", linemenu["unit-base"]);
            expressionData.Add("unit-add-unit", linemenu["unit-add-unit"]);
            expressionData.Add("unit-add-sub", linemenu["unit-add-sub"]);
            expressionData.Add("expression", Runtime.SEED);
            dataValues.Add(expressionData);
        }

        // A final fixed row carries the posted eduAddUnit and eduAddSub values under a localized
        // label.
        var basesVal = new ZmHash();
        basesVal.Add("menu-name", I18N.Get("FN.Standard018"));
        basesVal.Add("price-name", Runtime.SEED);
        basesVal.Add("unit-base", Runtime.SEED);
        basesVal.Add("unit-add-unit", eduAddUnit);
        basesVal.Add("unit-add-sub", eduAddSub);
        basesVal.Add("expression", Runtime.SEED);
        dataValues.Add(basesVal);
        var headerStyle = new ZmHash();
        var cellStyle = new ZmHash();
        ExcelUtil.AddCellFontWeight(cellStyle, true);
        ExcelUtil.AddHeadCellStyle(headerStyle, cellStyle);
        ExcelUtil.AddColWidthStyle(headerStyle, "menu-name", 100);
        ExcelUtil.AddColWidthStyle(headerStyle, "price-name", 200);
        ExcelUtil.AddColWidthStyle(headerStyle, "unit-base", 200);
        ExcelUtil.AddColWidthStyle(headerStyle, "unit-add-unit", 200);
        ExcelUtil.AddColWidthStyle(headerStyle, "unit-add-sub", 200);
        ExcelUtil.AddColWidthStyle(headerStyle, "expression", 200);
        // Creates the target directory if it is missing and deletes any existing file of the same
        // name before writing.
        var mFile = new FileInfo(serverPhysicalPath);
        if (!mFile.Directory.Exists)
        {
            mFile.Directory.Create();
        }

        if (mFile.Exists)
        {
            mFile.Delete();
        }

        ExcelUtil.ExportSingleSheetHeadBodyToExcelFile(menuMsg, dataValues, prePJName, headerStyle, serverPhysicalPath);
        zrslt.Set("path", fileUrl);
        return zrslt;
    }


    #region Tree Children Info

    /// <summary>
    /// Builds a name/children tree for export. With no appno the root is the project title with one
    /// child per app setting, and menus start at level 3. With an appno the root is that app's
    /// title and menus start at level 2. A positive exportLevel caps the depth: exportLevel 3 with
    /// no appno includes only each app's top menus.
    /// </summary>
    public static ZmHash GetTreeHash(string appno, int exportLevel)
    {
        var zrslt = new ZmHash();
        var errMsg = new StringBuilder();
        var uSession = new UserSession();
        uSession.SetCultureId(AppEnvironment.CultureTag);
        if (string.IsNullOrEmpty(appno))
        {
            var prjChildren = new ZmHashList();
            innerAddNodeValue(zrslt, AppEnvironment.CurProject.Title, prjChildren);
            var settingService = new SysSettingService();
            var mSettings = new List<SysSetting>();
            // Each setting returned in mSettings becomes one app node. If the call fails, the
            // result is just the project node with an empty children list.
            if (settingService.AddRecord(AppEnvironment.CultureTag, out mSettings, ref errMsg))
            {
                foreach (var setting in mSettings)
                {
                    var appInfo = new ZmHash();
                    var appChildren = new ZmHashList();
                    innerAddNodeValue(appInfo, setting.Title, appChildren);
                    prjChildren.Add(appInfo);

                    SysMenu root = null;
                    if (BasicInstance<MenuService>.Instance.LoadMenuRoot(uSession, true, setting.SNO, out root, ref errMsg) &&
                        root.GetChildren() != null)
                    {
                        //内容转换
                        innerAddChildNode(root.GetChildren(), appChildren, 3, exportLevel);
                    }
                }
            }
        }
        else
        {
            SysSetting setting_exist = null;
            if (new SysSettingService().FetchRecord(AppEnvironment.CultureTag, new SysSetting {SNO = appno},
                    out setting_exist, ref errMsg))
            {
                SysMenu root = null;
                // When the app is found but its menus cannot be loaded or it has none, zrslt stays
                // empty and has no name.
                if (BasicInstance<MenuService>.Instance.LoadMenuRoot(uSession, true, setting_exist.SNO, out root, ref errMsg) &&
                    root.GetChildren() != null)
                {
                    //内容转换
                    var appChildren = new ZmHashList();
                    innerAddNodeValue(zrslt, setting_exist.Title, appChildren);
                    innerAddChildNode(root.GetChildren(), appChildren, 2, exportLevel);
                }
            }
        }

        return zrslt;
    }

    /// <summary>
    /// Adds a node per menu and recurses into its children at level + 1. A level beyond a positive
    /// maxlevel adds nothing, and a maxlevel of 0 or less means no limit. Menus without children
    /// still get an empty children list.
    /// </summary>
    private static void innerAddChildNode(List<SysMenu> menus, ZmHashList childHash, int level, int maxlevel)
    {
        if (maxlevel > 0 && level > maxlevel)
        {
            return;
        }

        foreach (var menu in menus)
        {
            var menuHash = new ZmHash();
            var newChildHash = new ZmHashList();
            innerAddNodeValue(menuHash, menu.Name, newChildHash);
            childHash.Add(menuHash);
            if (menu.GetChildren() != null && menu.GetChildren().Count > 0)
            {
                innerAddChildNode(menu.GetChildren(), newChildHash, level + 1, maxlevel);
            }
        }
    }


    /// <summary>
    /// A null childHash leaves the children key out.
    /// </summary>
    private static void innerAddNodeValue(ZmHash menuHash, string name, ZmHashList childHash)
    {
        menuHash.Add("name", name);
        if (childHash != null)
        {
            menuHash.Add("children", childHash);
        }
    }

    #endregion

    /// <summary>
    /// Returns a flat list of price-table rows for the menus of every app setting, with one row per
    /// menu at the depth chosen by level. Level 1 gives top menus, 2 or 0 gives second-level menus,
    /// and anything above 2 gives third-level menus. Menus below the third level are not visited.
    /// </summary>
    public void getPriceData(int level)
    {
        var errMsg = new StringBuilder();
        var retData = new ZmHash();
        var userInfo = new UserSession();
        userInfo.SetCultureId(AppEnvironment.CultureTag);
        var childs = new ZmHashList();
        retData.Add("children", childs);
        var settingService = new SysSettingService();
        var reqAppSettings = new List<SysSetting>();
        if (settingService.AddRecord(AppEnvironment.CultureTag, out reqAppSettings, ref errMsg))
        {
            foreach (var setting in reqAppSettings)
            {
                SysMenu root = null;
                if (BasicInstance<MenuService>.Instance.LoadMenuRoot(userInfo, true, setting.SNO, out root, ref errMsg))
                {
                    if (root.GetChildren() != null)
                    {
                        innerAddMenuPricePath(root.GetChildren(), setting, childs, level);
                    }
                }
            }

            JSON.WriteResponseWithHash(Context, true, retData);
            return;
        }

        JSON.WriteResponseWithBuilder(Context, false, errMsg);
    }

    /// <summary>
    /// Only level 1 creates a row for the top menu here. For other levels root stays null and the
    /// rows come from the child methods.
    /// </summary>
    private void innerAddMenuPricePath(List<SysMenu> menus, SysSetting setting, ZmHashList childHash, int level)
    {
        if (menus == null || menus.Count == 0)
        {
            return;
        }

        foreach (var menu in menus)
        {
            ZmHash root = null;
            // When the top menu has children, innerAddMenuPriceChildHash replaces these fixed
            // values with joined child names and a computed span.
            if (level == 1)
            {
                root = innerAddTableDataHash(setting.Title, menu.SNO, menu.Name, childHash);
                root.Set("unit-price-menu-name", menu.Name);
                root.Set("unit-add-price-id", "空");
                root.Set("tree-collapse-node-children", "空");
                root.Set("tree-collapse-col-span", 1);
            }

            innerAddMenuPriceChildHash(menu.GetChildren(), setting, menu, root, childHash, level);
        }
    }

    /// <summary>
    /// Handles the second-level menus of one top menu, collecting their names and the names beneath
    /// them. A second-level menu with children contributes its children's names to arrChild; one
    /// without children contributes its own name. For example, at level 1 a top "Sales" with
    /// "Orders" (children "New", "Old") and "Returns" gives unit-add-price-id Orders and Returns
    /// joined by the separator, node-children New, Old and Returns joined, and col-span 3.
    /// </summary>
    private void innerAddMenuPriceChildHash(List<SysMenu> menus, SysSetting setting, SysMenu defaultMenu, ZmHash root,
        ZmHashList childHash, int level)
    {
        if (menus == null || menus.Count == 0)
        {
            return;
        }

        var arrParent = new List<string>();
        var arrChild = new List<string>();
        foreach (var menu in menus)
        {
            arrParent.Add(menu.Name);
            ZmHash leverMenu = null;
            if (level == 2 || level == 0)
            {
                leverMenu = innerAddTableDataHash(setting.Title, menu.SNO, menu.Name, childHash);
                leverMenu.Set("unit-price-menu-name", defaultMenu.Name);
                leverMenu.Set("unit-add-price-id", menu.Name);
                leverMenu.Set("tree-collapse-node-children", "空");
                leverMenu.Set("tree-collapse-col-span", 1);
            }

            var arrChildChild = new List<string>();
            innerAddMenuPriceChildHash(menu.GetChildren(), setting, defaultMenu, menu, root, leverMenu, arrChildChild,
                childHash, level);
            if (level == 2 || level == 0)
            {
                // For levels 2 and 0, the row lists its own children joined by the fixed separator
                // and spans one column per child, with a minimum of 1.
                leverMenu.Set("tree-collapse-node-children", string.Join("空|", arrChildChild));
                leverMenu.Set("tree-collapse-col-span", arrChildChild.Count > 1 ? arrChildChild.Count : 1);
            }

            if (arrChildChild.Count > 0)
            {
                arrChild.AddRange(arrChildChild);
            }
            else
            {
                arrChild.Add(menu.Name);
            }
        }

        if (level == 1)
        {
            root.Set("unit-add-price-id", string.Join("空|", arrParent));
            root.Set("tree-collapse-node-children", string.Join("空|", arrChild));
            root.Set("tree-collapse-col-span", arrChild.Count > 1 ? arrChild.Count : 1);
        }
    }

    /// <summary>
    /// Handles third-level menus. Each name goes into arrChild for the caller's totals, and only
    /// when level is above 2 does each menu also get its own row naming its top menu and
    /// second-level parent. It does not recurse any deeper.
    /// </summary>
    private void innerAddMenuPriceChildHash(List<SysMenu> menus, SysSetting setting, SysMenu defaultMenu,
        SysMenu parentMenu, ZmHash root, ZmHash leverMenu, List<string> arrChild, ZmHashList childHash, int level)
    {
        if (menus == null || menus.Count == 0)
        {
            return;
        }

        foreach (var menu in menus)
        {
            arrChild.Add(menu.Name);
            if (level > 2)
            {
                var childMenu = innerAddTableDataHash(setting.Title, menu.SNO, menu.Name, childHash);
                childMenu.Set("unit-price-menu-name", defaultMenu.Name);
                childMenu.Set("unit-add-price-id", parentMenu.Name);
                childMenu.Set("tree-collapse-node-children", menu.Name);
                childMenu.Set("tree-collapse-col-span", 1);
            }
        }
    }

    /// <summary>
    /// The row is added to childHash before its fields are set, so rows stay in creation order.
    /// Callers overwrite the defaults with Set.
    /// </summary>
    private ZmHash innerAddTableDataHash(string settingName, string sno, string name, ZmHashList childHash)
    {
        var hashTableData = new ZmHash();
        childHash.Add(hashTableData);
        hashTableData.Add("SNO", sno);
        hashTableData.Add("title", settingName);
        hashTableData.Add("name", name);
        hashTableData.Add("band", 0);
        hashTableData.Add("days-before", 0);
        hashTableData.Add("allow-list", false);
        hashTableData.Add("tree-collapse-col-span", 1);
        return hashTableData;
    }
}
