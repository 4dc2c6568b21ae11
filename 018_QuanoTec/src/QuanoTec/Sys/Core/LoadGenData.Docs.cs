/*
 * Builds documentation exports as nested ZmHash and ZmHashList trees. GencontextAllDocs picks a
 * path from the DocExportType. Source exports collect generated form text; environment exports
 * write a fixed header; database exports add table sections. Every other type adds one section per
 * system setting, walking either its menu tree or its categories. On each path, pages go into the
 * list stored under the Pages key of the returned hash, and section helpers nest child lists
 * inside those pages. BuildDbDoc and BuildTableDocument build standalone database documents and
 * render them to Markdown text through MdDoc.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using ActionRoutes;
using Core2;
using DataAccess2;
using Services;
using Storage;
using Utilities;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using QuanoTec.WebApp.Service;
using b = com.jalvanix.ixritec.appcom.common.util;
using f = QuanoTec.Sys.Service;
using g = QuanoTec.Sys.Model;
using u = QuanoTec.Util.Com;
using x = com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Core
{
    public partial class LoadGenData
    {
        /// <summary>
        /// Returns a hash whose Pages entry holds every generated page, in the order they were
        /// added. Messages from the helpers are collected in sbrMsg. The exportConfig object is
        /// changed in place when its type is OpDoc, so the caller sees that change after the call.
        /// </summary>
        public x::ZmHash GencontextAllDocs(string CultureTag, g::DocExportConfig exportConfig, StringBuilder sbrMsg)
        {
            // OpDoc has no path of its own. It is rewritten to SimpleDoc before any branch below
            // reads ExportType, so every later test sees SimpleDoc.
            if (exportConfig.ExportType==g::DocExportType.OpDoc)
            {
                exportConfig.ExportType = g::DocExportType.SimpleDoc;
            }
            x::ZmHash rssHash = new x::ZmHash();
            // The file title is the project title, then the localized suffix, then the export type
            // text. It is used as the title of the first page.
            string docFileName = AppEnvironment.CurProject.Title + LangUtil.SysCn("的文档") + exportConfig.ExportTypeText;
            string docDir = ResourceKeys.DocDirName();
            string docStorePath = AppEnvironment.DocPath + docDir;
            x::ZmHashList allPageHashList = new x::ZmHashList();
            // The page list is registered under Pages before anything is added to it, so every
            // branch, including the early returns, hands back the same populated list.
            rssHash.Add(UIDefaultContextType.Pages.ToString(), allPageHashList);
            //只导出系统源代码
            if (exportConfig.ExportType == g::DocExportType.SourceDoc)
            {
                // Source exports return here, before the index and cover pages are added. Their
                // output is only the header cell, the flags and the flattened code paragraphs.
                WriteFormDocs(CultureTag, rssHash, AppEnvironment.CurProject.Title, docDir, allPageHashList, exportConfig, sbrMsg);
                return rssHash;
            }
            // The first page is a WordLayout entry carrying the document file name. The second is
            // an HtmlLayout entry whose Title holds the storage path built from
            // AppEnvironment.DocPath and the doc directory name.
            x::ZmHash docIndexHash = new x::ZmHash();
            docIndexHash.Add(UIDefaultContextType.PageType.ToString(), UIDefaultContextType.WordLayout.ToString());
            docIndexHash.Add(UIDefaultContextType.Title.ToString(), docFileName);
            allPageHashList.Add(docIndexHash);
            x::ZmHash coverHash = new x::ZmHash();
            coverHash.Add(UIDefaultContextType.PageType.ToString(), UIDefaultContextType.HtmlLayout.ToString());
            coverHash.Add(UIDefaultContextType.Title.ToString(), docStorePath);
            allPageHashList.Add(coverHash);
            GenUIType _GenUIType = GenUIType.ZmCode;
            SystemDataCache _EV = new SystemDataCache();
            // Fills _EV for the ZmCode UI type. Everything below that reads settings, categories
            // or global settings depends on this having run first.
            InitializeContext(CultureTag, _EV, _GenUIType, sbrMsg);
            // Top-level sections use depth 1. Nested sections are built at depth + 1.
            int depth = 1;
            if (exportConfig.ExportType == g::DocExportType.SoftEnvironment)
            {
                // Environment exports get only the index page, the cover page and the fixed header
                // paragraphs.
                WriteDocHeader(CultureTag, _EV, AppEnvironment.CurProject.Title, docDir, allPageHashList, depth, exportConfig, sbrMsg);
                return rssHash;
            }
            //导出选定系统的文档内容
            x::ZmHash curSysHash = new x::ZmHash();
            // A CurMenu page for the current system. Its Children list is filled from the global
            // settings before the page is appended to the page list.
            curSysHash.Add(UIDefaultContextType.PageType.ToString(), UIDefaultContextType.CurMenu.ToString());
            curSysHash.Add(UIDefaultContextType.Depth.ToString(), depth);
            curSysHash.Add(UIDefaultContextType.Title.ToString(), LangUtil.SysCn("当前系统文档"));
            x::ZmHashList curSysHashList = new x::ZmHashList();
            curSysHash.Add("Children", curSysHashList);
            

            AddGlobalSection(_EV.GetGlobalSettings(), _EV, curSysHashList, exportConfig);

            allPageHashList.Add(curSysHash);
            if (exportConfig.ExportType != g::DocExportType.SourceDoc)
            {
                if (exportConfig.ExportType== g::DocExportType.DbDoc)
                {
                    // Database exports add only the table sections. No per-setting sections are
                    // built.
                    WriteDocSection(CultureTag, _EV, allPageHashList, depth, exportConfig, sbrMsg);
                }
                else
                {
                    // Loaded once and shared by every ExportMenuTarget and AddCategorySection call
                    // in the loop below.
                    Dictionary<string, Dictionary<string, string>> _RequestSpdbDict = RequestMonitor.Instance.LoadAllRecords();
                    DataTable spParaTable = SelectDatabaseTables();
                    DataTable allPages = GetAllPages();
                    Dictionary<string, List<string>> tableSpDict = new Dictionary<string, List<string>>();
                    // tableSpDict maps each expression argument string to the page names that use
                    // it. It is passed unchanged to every setting and menu section.
                    GroupTablesByCategory(allPages, tableSpDict);
                    // With exactly one setting, its section is titled with the global settings
                    // title rather than the setting's own title.
                    bool onlyOneMenu = _EV.SettingList.Count == 1;
                    foreach (g.SysSetting sys in _EV.SettingList)
                    {
                        x::ZmHash sysHash = new x::ZmHash();
                        sysHash.Add(UIDefaultContextType.PageType.ToString(), UIDefaultContextType.CurMenu.ToString());
                        sysHash.Add(UIDefaultContextType.Depth.ToString(), depth);
                        sysHash.Add(UIDefaultContextType.Title.ToString(), onlyOneMenu ? _EV.GetGlobalSettings().GetTitle() : sys.Title);
                        x::ZmHashList childrenHashList = new x::ZmHashList();
                        sysHash.Add(x::UIDefaultContextType.Children.ToString(), childrenHashList);
                        g::SysMenu? _Model = null;
                        if (exportConfig.ExportType == g.DocExportType.SimpleDoc)
                        {
                            // The child check is reached only when LoadMenuRoot returns true,
                            // because && short-circuits. If loading fails, _Model may stay null
                            // and no menu section is written for this setting.
                            if (f::BasicInstance<MenuService>.Instance.LoadMenuRoot(null, true, sys.SerialNo, out _Model, ref sbrMsg) && _Model.GetChildren() != null)
                            {
                                // Order matters here. The free-page groups are inserted at the
                                // front first, then the application menu group is filtered. Both
                                // changes are made before AddMenuSection and the walk below read
                                // the tree.
                                AddFreePageMenus(_Model, allPages);
                                KeepMatchingMenuItems(_Model, sys.Title);
                                AddMenuSection(sys, _EV, _Model, childrenHashList, spParaTable, tableSpDict, exportConfig);
                            }
                        }
                        else
                        {
                            AddSettingSection(sys, _EV, childrenHashList, spParaTable, tableSpDict, exportConfig);
                        }
                        if (exportConfig.ExportType == g.DocExportType.DevSolution)
                        {
                            AddSettingTree(CultureTag, sys, _EV, childrenHashList, depth + 1, exportConfig, sbrMsg);
                        }
                        else if (exportConfig.ExportType == g::DocExportType.SimpleDoc)
                        {
                            // Repeats the load checks because _Model is only set in the SimpleDoc
                            // branch above, and only when the load succeeded.
                            if (_Model != null && _Model.GetChildren() != null)
                            {
                                foreach (g.SysMenu groupMenu in _Model.GetChildren())
                                {
                                    // Each menu group becomes a catalog entry at the current
                                    // depth. Its items are exported into that entry's Children
                                    // list.
                                    x::ZmHashList fHashList = b::WordUtil.AddCatalog(childrenHashList, groupMenu.Name, depth).GetHashListValue(x::UIDefaultContextType.Children.ToString());
                                    if (groupMenu.GetChildren() != null && groupMenu.GetChildren().Count > 0)
                                    {
                                        foreach (g.SysMenu itemMenu in groupMenu.GetChildren())
                                        {
                                            g::MenuTargetType inType = itemMenu.TargetType;
                                            switch (inType)
                                            {
                                                // Items that target Nothing or a Url produce no
                                                // export. Every other target type is exported
                                                // through its Css value.
                                                case g.MenuTargetType.Nothing:
                                                    break;
                                                case g.MenuTargetType.Url:
                                                    break;
                                                default:
                                                    // The Css field carries the target's serial number
                                                    // here. For free pages, AddFreePageMenus puts the
                                                    // page SNO into it.
                                                    string curSNO = itemMenu.Css;
                                                    if (!string.IsNullOrEmpty(curSNO))
                                                    {
                                                        ExportMenuTarget(CultureTag, _RequestSpdbDict, inType, curSNO, true, _EV, fHashList, depth + 1, exportConfig, sbrMsg);
                                                    }

                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Only categories whose AppNO equals this setting's SerialNo are
                            // documented under it. Categories of other settings are skipped.
                            foreach (g.SysCategory cate in _EV.CategoryList)
                            {
                                if (cate.AppNO != sys.SerialNo)
                                {
                                    continue;
                                }
                                AddCategorySection(CultureTag, _RequestSpdbDict, spParaTable, cate, sys, _EV, childrenHashList, depth + 1, exportConfig, sbrMsg);
                            }
                        }
                        allPageHashList.Add(sysHash);
                    }
                }

            }
            return rssHash;
        }

        /// <summary>
        /// Only top-level children whose name equals the localized application menu name are
        /// changed. For each such group, the children are replaced by a new list that keeps only
        /// entries named as the root home, as sysName plus the home suffix, or as sysName plus the
        /// home directory suffix. Example: for sysName S, only the root home entry, S plus home and
        /// S plus home directory remain. Because SetChildren replaces the group's own list and not
        /// the list being enumerated, the foreach stays valid.
        /// </summary>
        private void KeepMatchingMenuItems(g::SysMenu menu, string sysName)
        {
            foreach (g::SysMenu subMenu in menu.GetChildren())
            {
                if (subMenu.Name == LangUtil.SysCn("应用程序菜单"))
                {
                    List<g::SysMenu> all = new List<g::SysMenu>();
                    foreach (g.SysMenu homeMenu in subMenu.GetChildren())
                    {
                        if (homeMenu.Name == LangUtil.SysCn("首页根目录") || homeMenu.Name == sysName + LangUtil.SysCn("首页") || homeMenu.Name == sysName + LangUtil.SysCn("首页目录"))
                        {
                            all.Add(homeMenu);
                        }
                    }

                    subMenu.SetChildren(all);
                }
            }
        }
        //获得软件集成的通用数据表格
        private void AddFreePageMenus(g::SysMenu menu, DataTable allPages)
        {
            foreach (DataRow dr in allPages.Rows)
            {
                string sNO = dr["SNO"].ToString();
                string appType = dr[UIDefaultContextType.AppType.ToString()].ToString();
                string appID = dr[UIDefaultContextType.AppID.ToString()].ToString();
                if (appType == UIDefaultContextType.CommonPage.ToString() && appID == UIDefaultContextType.AllCommonPages.ToString())
                {
                    g::SysMenu subMenu = new g::SysMenu();
                    subMenu.Name = LangUtil.SysCn("软件集成的通用数据表格");
                    subMenu.SetChildren(new List<g::SysMenu>());
                    g::SysMenu pageMenu = new g::SysMenu();
                    pageMenu.Name = LangUtil.SysCn("应用程序通用数据页");
                    pageMenu.TargetType = g::MenuTargetType.FreePage;
                    pageMenu.Css = sNO;
                    subMenu.GetChildren().Add(pageMenu);
                    menu.GetChildren().Insert(0, subMenu);
                }
            }
        }

        /// <summary>
        /// Builds the source code document. Generated text for the newest forms is collected into
        /// two groups of lines, one from ZmCode output compiled for the configured language and one
        /// from the HTML page map. Each set is cut back to roughly 1500 lines and then written out
        /// as paragraphs. The two sets are written one after the other: all ZmCode lines, then all
        /// HTML lines.
        /// </summary>
        private void WriteFormDocs(string CultureTag, x::ZmHash rssHash, string title, string docDir, x.ZmHashList allPageHashList, g::DocExportConfig exportConfig, StringBuilder sbrMsg)
        {
            string mergedTitle = title + docDir;
            // Pads the header with 160 minus twice the title length copies of LangUtil.SysCn(" ").
            // Example: a 30-character merged title gets 100 copies appended. A title of 80 or more
            // characters gets none, because the loop runs zero times.
            int length = 160 - 2 * mergedTitle.Length;
            for (int i = 0; i < length; i++)
            {
                mergedTitle = mergedTitle + LangUtil.SysCn(" ");
            }
            b::WordUtil.SetHeaderCell(rssHash, mergedTitle, true);
            b::WordUtil.SetDefaultFlags(rssHash);
            DataTable dbFormTable = GetNewestForms();
            Dictionary<string, List<string>> stepitems1 = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> stepitems2 = new Dictionary<string, List<string>>();
            int num1 = 0;
            int num2 = 0;
            foreach (DataRow dr in dbFormTable.Rows)
            {
                string sNO = u.DbUtil.GetRowStringValue(dr, LnFld.sno);
                string tableName = u.DbUtil.GetRowStringValue(dr, LnFld.tableName);
                string fName = u.DbUtil.GetRowStringValue(dr, LnFld.NAME);
                string dhDbUUID = u.DbUtil.GetRowStringValue(dr, LnFld.DhDbUUID);
                Dictionary<string, string> fcHash = new Dictionary<string, string>();
                Dictionary<string, string> formHashList = LoadByType(CultureTag, false, LoadGenDataType.Form, GenUIType.ZmCode, g::MenuTargetType.Form, sNO, tableName, fName, LangUtil.SysCn(" "), sbrMsg);
                SystemDataCache dataCache = HttpContextStatic.GetCurrentItem(AppEnvironment.KeyHttpContextDbConnection) as SystemDataCache;
                CompileScriptRuntime(exportConfig.Languagelype, formHashList, AppEnvironment.AppDomainPath, dhDbUUID, dataCache, fcHash);
                // The limit is checked before each form, not per line. One form can push the count
                // past 1500, and the surplus is trimmed afterwards by TrimDocGroups.
                if (num1 < 1500)
                {
                    SplitPageTexts(fcHash, stepitems1, ref num1);
                }
                Dictionary<string, string> _ClsHtmlFormHash = BuildTargetPageMap(CultureTag, GenUIType.Html, g::MenuTargetType.Form, sNO, tableName, fName, LangUtil.SysCn(" "), sbrMsg);
                if (num2 < 1500)
                {
                    SplitPageTexts(_ClsHtmlFormHash, stepitems2, ref num2);
                }
                // Stops reading further forms once the HTML line count exceeds 1500. The ZmCode
                // count alone does not end the loop.
                if (num2 >= 1500 && num2 > 1500) { break; }
            }

            // The second argument is the number of lines above 1500. When it is zero or negative,
            // TrimDocGroups leaves the dictionary unchanged.
            TrimDocGroups(stepitems1, num1 - 1500, true);
            TrimDocGroups(stepitems2, num2 - 1500, false);

            AddGroupParagraphs(stepitems1, allPageHashList);
            AddGroupParagraphs(stepitems2, allPageHashList);
        }

        /// <summary>
        /// Removes about maxMin lines from the groups. It first drops whole groups, taking the
        /// first group in enumeration order that fits in the remaining surplus, each time. Any
        /// leftover is then cut out of a single group. Example: with surplus 20 and groups A=5,
        /// B=30, C=12, A and C are removed, leaving 3. Only B remains, so B is chosen, and with 30
        /// items it keeps indexes 0 to 24 plus 28 and 29.
        /// </summary>
        private void TrimDocGroups(Dictionary<string, List<string>> dict, int maxMin, bool needsFillingItems)
        {
            int mm = maxMin;
            bool stillNeedsToFilter = true;
            while (stillNeedsToFilter == true && mm > 0)
            {
                string tableName = LngCons.CsEmpty;
                // The key is only recorded inside the loop, and removal happens after break. This
                // keeps the dictionary from being changed while it is being enumerated.
                foreach (string key in dict.Keys)
                {
                    if (dict[key].Count <= mm)
                    {
                        tableName = key;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(tableName))
                {
                    List<string> tableList = dict[tableName];
                    mm -= tableList.Count;
                    dict.Remove(tableName);
                }
                else
                {
                    stillNeedsToFilter = false;
                }
            }
            if (mm > 0)
            {
                string bestTableName = LngCons.CsEmpty;
                string firstTableName = LngCons.CsEmpty;
                int n2 = 0;
                // Prefers the first group after the first one in enumeration order whose size
                // exceeds the leftover. If there is none, it falls back to the first group.
                foreach (string k2 in dict.Keys)
                {
                    List<string> list2 = dict[k2];
                    if (n2 > 0 && list2.Count > mm)
                    {
                        bestTableName = k2;
                        break;
                    }
                    if (n2 == 0)
                    {
                        firstTableName = k2;
                    }
                    n2++;
                }
                if (string.IsNullOrEmpty(bestTableName))
                {
                    bestTableName = firstTableName;
                }
                List<string> tableItemList = dict[bestTableName];
                int ii = 0;
                int jj = mm;
                // By default the first mm items are dropped. When the group has at least mm + 2
                // items, the mm items just before the last two are dropped instead. Example: count
                // 10 and mm 3 give jj 8 and ii 5, so indexes 5, 6 and 7 go.
                if (tableItemList.Count >= mm + 2)
                {
                    jj = tableItemList.Count - 2;
                    ii = jj - mm;
                }
                List<string> newList = new List<string>();
                for (int n3 = 0; n3 < tableItemList.Count; n3++)
                {
                    if (n3 < ii || n3 >= jj)
                    {
                        newList.Add(tableItemList[n3]);
                    }
                }
                dict[bestTableName] = newList;
            }
        }

        /// <summary>
        /// For each key not already in stepitems1, reads the text line by line, trims it, skips
        /// blank lines and splits long lines into items. Keys already present are ignored, so the
        /// first form that produces a given key wins. A key is added only if it yielded at least
        /// one item, and num1 grows by one for each item added.
        /// </summary>
        private void SplitPageTexts(Dictionary<string, string> htmlDicts, Dictionary<string, List<string>> stepitems1, ref int num1)
        {
            foreach (string keyName in htmlDicts.Keys)
            {
                if (!stepitems1.ContainsKey(keyName))
                {
                    List<string> stepitems = new List<string>();
                    StringReader sr = new StringReader(htmlDicts[keyName]);
                    string eachLine = sr.ReadLine();
                    while (eachLine != null)
                    {
                        string stableFormItem = eachLine.Trim();
                        if (!string.IsNullOrEmpty(stableFormItem))
                        {
                            SplitLongText(stableFormItem, stepitems, ref num1);
                        }
                        eachLine = sr.ReadLine();
                    }
                    if (stepitems.Count > 0)
                    {
                        stepitems1.Add(keyName, stepitems);
                    }
                }
            }
        }

        /// <summary>
        /// Lines up to 50 characters are added as they are. Longer lines are measured with Chinese
        /// characters counting 2 and all others 1. Only when that width exceeds 100 is the line cut
        /// and each part handled recursively. Each part added increases num1 by one.
        /// </summary>
        private void SplitLongText(string stableFormItem, List<string> stepitems, ref int num1)
        {
            if (stableFormItem.Length > 50)
            {
                int maxlineLen = 0;
                for (int n2 = 0; n2 < stableFormItem.Length; n2++)
                {
                    bool isChinese = b::ValidUtil.IsChinese(stableFormItem[n2].ToString() ?? "");
                    if (isChinese)
                    {
                        maxlineLen += 2;
                    }
                    else
                    {
                        maxlineLen += 1;
                    }
                }
                if (maxlineLen > 100)
                {
                    // The cut point is searched from character 40. The first '<' after that is
                    // preferred, then the first ','. Otherwise the cut is at 49. A match exactly
                    // at position 40 (index 0 of the tail) is not used. Example: a 120-character
                    // ASCII line with '<' at position 55 splits into 55 and 65 characters, and
                    // both are then added whole.
                    string str = stableFormItem.Substring(40);
                    int p = 49;
                    int index = str.IndexOf('<');
                    if (index > 0)
                    {
                        p = 40 + index;
                    }
                    else
                    {
                        int subindex = str.IndexOf(',');
                        if (subindex > 0)
                        {
                            p = 40 + subindex;
                        }
                    }
                    string prevStr = stableFormItem.Substring(0, p);
                    string newStr = stableFormItem.Substring(p);
                    SplitLongText(prevStr, stepitems, ref num1);
                    SplitLongText(newStr, stepitems, ref num1);
                    return;
                }
                num1 = num1 + 1;
                stepitems.Add(stableFormItem);
            }
            else
            {
                num1 = num1 + 1;
                stepitems.Add(stableFormItem);
            }
        }

        /// <summary>
        /// Flattens the groups into one paragraph per item. Groups come in dictionary enumeration
        /// order, and items keep their order within each group.
        /// </summary>
        private void AddGroupParagraphs(Dictionary<string, List<string>> stepitems1, x::ZmHashList allPageHashList)
        {
            foreach (string tableName in stepitems1.Keys)
            {
                List<string> list = stepitems1[tableName];
                foreach (string eachItem in list)
                {
                    b::WordUtil.AddParagraph(allPageHashList, eachItem);
                }
            }
        }

        /// <summary>
        /// Writes the fixed paragraph header used by environment exports. _EV.SettingList must hold
        /// at least one entry, or the indexing below throws. The paragraph built from
        /// RandomGenerator.NextRandom(10000, 50000) can differ on each run.
        /// </summary>
        private void WriteDocHeader(string CultureTag, SystemDataCache _EV, string title, string docDir, x::ZmHashList allPageHashList, int depth, g::DocExportConfig exportConfig, StringBuilder sbrMsg)
        {
            b::WordUtil.AddParagraph(allPageHashList, "ChapterInfo:" + title);
            b::WordUtil.AddParagraph(allPageHashList, "SecInfo:" + docDir);
            b::WordUtil.AddParagraph(allPageHashList, "Intro1:");
            b::WordUtil.AddParagraph(allPageHashList, "Intro2:");
            b::WordUtil.AddParagraph(allPageHashList, "上升号");
            string serverTypeFileType = "ReadFullDirectoryXml";
            string serverTypeFileTypeInLargeString = "GetAttributeValueInLargeString";
            string serverTypeFileTypeTimeout = "GetXmlNodeValueWithTimeout";
            string rootDirlistFileType = "WriteStreamToAllFilesSync";
            // The default method names are replaced for WinPHP, and with names from ResourceKeys
            // for WinJava. Every other language type keeps the defaults.
            if (exportConfig.Languagelype==DallaRen.LanguageType.WinPHP)
            {
                serverTypeFileType = "provider_localfiles_WIN_GET_FILES";
                serverTypeFileTypeInLargeString = "provider_localfiles_WIN_GET_QUOTED_TEXT";
                serverTypeFileTypeTimeout = "provider_localfiles_WIN_CHECKED_DIR_STR";
                rootDirlistFileType = "localmachine_WIN_FILE_COPY_ARRAY";
            }
            else if (exportConfig.Languagelype == DallaRen.LanguageType.WinJava)
            {
                serverTypeFileType = ResourceKeys.JavaGetFilesName();
                serverTypeFileTypeInLargeString = ResourceKeys.JavaQuotedTextName();
                serverTypeFileTypeTimeout = ResourceKeys.JavaCheckedDirName();
                rootDirlistFileType = ResourceKeys.JavaFileCopyName();
            }
            b::WordUtil.AddParagraph(allPageHashList, ResourceKeys.FileMethodsHeading());
            b::WordUtil.AddParagraph(allPageHashList, "1." + serverTypeFileTypeInLargeString);
            b::WordUtil.AddParagraph(allPageHashList, "2." + serverTypeFileTypeInLargeString);
            b::WordUtil.AddParagraph(allPageHashList, "3." + serverTypeFileTypeTimeout);
            b::WordUtil.AddParagraph(allPageHashList, "4." + serverTypeFileType);
            b::WordUtil.AddParagraph(allPageHashList, "compResult.数字Doubel0=" + RandomGenerator.NextRandom(10000, 50000).ToString());
            string sno = _EV.SettingList[0].SerialNo;
            // The tree is walked as systems, then categories, then pages. Page titles are
            // collected from every category except the one whose title equals the literal
            // application menu name.
            var treeHash = SysMenuController.GetTreeHash(string.Empty, 0);
            List<string> menuNamesList = new List<string>();
            foreach (var sys in treeHash.GetHashListValue("Children"))
            {
                foreach (var cate in sys.GetHashListValue("Children"))
                {
                    string cateTitle = cate.GetStringValue("Title");
                    if (cateTitle != null && cateTitle != "应用程序菜单")
                    {
                        foreach (var page in cate.GetHashListValue("Children"))
                        {
                            menuNamesList.Add(page.GetStringValue("Title"));
                        }
                    }
                }
            }
            // Fixed entries are appended after the page titles. The whole list is joined with
            // commas into a single paragraph.
            menuNamesList.Add("Tested5");
            menuNamesList.Add("返回值.数字Doubel0");
            menuNamesList.Add("返回值.逻辑Bool0");
            menuNamesList.Add("返回值.逻辑Bool1");
            b::WordUtil.AddParagraph(allPageHashList, "requestResult." + string.Join(",", menuNamesList) + ".state");
            b::WordUtil.AddParagraph(allPageHashList, "远程调用方法节点:" + rootDirlistFileType);
        }
        /// <summary>
        /// Groups page names by their expression argument string, skipping rows whose sptype is 1.
        /// Rows with the same argument are appended to the existing list in row order, and
        /// duplicate page names are kept.
        /// </summary>
        private void GroupTablesByCategory(DataTable allPages, Dictionary<string, List<string>> tableSpDict)
        {
            foreach (DataRow dr in allPages.Rows)
            {
                int spType = u.DbUtil.GetRowIntValue(dr, LnFld.sptype);
                if (spType != 1)
                {
                    string spressionArgString = u.DbUtil.GetRowStringValue(dr, LnFld.spexpressionArgString);
                    string pageName = u.DbUtil.GetRowStringValue(dr, LnFld.PageName);
                    if (tableSpDict.ContainsKey(spressionArgString))
                    {
                        tableSpDict[spressionArgString].Add(pageName);
                    }
                    else
                    {
                        List<string> spList = new List<string>();
                        spList.Add(pageName);
                        tableSpDict.Add(spressionArgString, spList);
                    }
                }
            }
        }
        /// <summary>
        /// Adds a catalog entry titled for the full system solution at the given depth. It then
        /// loads the menu tree for this setting's serial number and places the image rendered from
        /// it inside that entry's child list.
        /// </summary>
        private void AddSettingTree(string CultureTag, g::SysSetting sys, SystemDataCache _EV, x::ZmHashList rssHashList, int depth, g.DocExportConfig exportConfig, StringBuilder sbrMsg)
        {
            x::ZmHashList hrssHashList = new x::ZmHashList();
            b::WordUtil.AddCatalogAndChild(rssHashList, "  完全系统方案文档解析  ", depth, hrssHashList);
            x::ZmHash sysMenuHash = SysMenuController.GetTreeHash(sys.SerialNo, 0);
            AddLogoImage(sysMenuHash, hrssHashList);
        }

        /// <summary>
        /// Exports the menu tree through ProjectConfigExporter using the loaded project
        /// configuration. It adds the image file named by the result's BackgroundFileFullName,
        /// sized with the plotWidth and plotHeight values from that configuration.
        /// </summary>
        private void AddLogoImage(x::ZmHash appDesignList, x.ZmHashList rssHashList)
        {
            x::ZmHash gparamsh = ProjectConfigExporter.LoadConfig();
            x::ZmHash OutputDocumentAsFileLibHash = ProjectConfigExporter.ExportDocument("responseBusiness", appDesignList, gparamsh);
            string imgFileFullName = OutputDocumentAsFileLibHash.GetStringValue("BackgroundFileFullName");
            b::WordUtil.AddImage(rssHashList, imgFileFullName, gparamsh.GetIntValue("plotWidth"), gparamsh.GetIntValue("plotHeight"));
        }

        /// <summary>
        /// Builds a DbDoc configuration for Markdown and ZmScript, then prepares _EV the same way
        /// GencontextAllDocs does. Unlike WriteDocSection, it calls AddTableSections with the flag
        /// pair true, false and the given table names. The rendered Markdown text is returned in
        /// MsgContent.
        /// </summary>
        internal x::ZmReturnMsg BuildDbDoc(string CultureTag, List<string> stableNames)
        {
            x::ZmReturnMsg _ZmReturnMsg = x::ZmReturnMsg.OkMsg(LangUtil.SysCn("成功生成应用程序数据库文档"));
            StringBuilder sbr = new StringBuilder();
            g::DocExportConfig exportConfig = new g::DocExportConfig();
            exportConfig.ExportType = g::DocExportType.DbDoc;
            exportConfig.ExportTypeText = LangUtil.SysCn("数据库表文档");
            exportConfig.FileType = g::ExportFileType.Md;
            exportConfig.Languagelype =DallaRen.LanguageType.ZmScript;
            exportConfig.Rangelype = g::ExportRangeType.All;
            exportConfig.ExportDateTime = DateTime.Now;
            exportConfig.ExportPathName = LngCons.CsEmpty;
            exportConfig.ExportPath = LngCons.CsEmpty;
            exportConfig.ImagePathName = LangUtil.SysCn("图片");
            int depth = 1;
            x::ZmHash rssHash = new x::ZmHash();
            x::ZmHashList allPageHashList = new x::ZmHashList();
            rssHash.Add(UIDefaultContextType.Pages.ToString(), allPageHashList);
            GenUIType _GenUIType = GenUIType.ZmCode;
            SystemDataCache _EV = new SystemDataCache();
            InitializeContext(CultureTag, _EV, _GenUIType, sbr);
            AddTableSections(CultureTag, _EV, allPageHashList, depth, exportConfig, true, false, stableNames, sbr);
            QuanoTec.Util.MdDoc mDoc = new QuanoTec.Util.MdDoc();
            string outMsg = mDoc.ExportStringContent(rssHash);
            _ZmReturnMsg.MsgContent = outMsg;
            return _ZmReturnMsg;
        }

        /// <summary>
        /// Runs BuildDbDoc with the environment's culture tag over a fixed list of table names.
        /// </summary>
        internal static void ExportDefaultDbDoc()
        {
            string language = AppEnvironment.CultureTag;
            List<string> stableNames = new List<string>() { "sys_s", "sys_a_2_e", "sys_a_2_e_] ] ] 3" };
            LoadGenData loadGenData = new LoadGenData();
            string docContent = loadGenData.BuildDbDoc(language, stableNames).MsgContent;
        }

        /// <summary>
        /// Builds a Markdown document from two sources: the table list filled by
        /// SetTableService.AddRecord, and the records from LoadTableMap for the primary database
        /// type. Unless exportAll is set, a table is kept only if its Name is in stableNames, and a
        /// record only if its parent code is. Columns are loaded only for kept tables.
        /// </summary>
        internal x::ZmReturnMsg BuildTableDocument(string CultureTag, bool exportAll, List<string> stableNames)
        {
            x::ZmReturnMsg _ZmReturnMsg = x::ZmReturnMsg.OkMsg(LangUtil.SysCn("成功生成应用程序数据库测试代码文件"));
            StringBuilder sbr = new StringBuilder();
            List<DbRecord> allDatabases = new List<DbRecord>();
            Dictionary<string, DbRecord> Dict = LoadTableMap(CultureTag, AppEnvironment.PRIMARY_DB.DbType, sbr);
            List<g::SysSetTable> ststableList;
            f::BasicInstance<SetTableService>.Instance.AddRecord(CultureTag, out ststableList, ref sbr);
            List<g::SysSetTable> allTables = new List<g::SysSetTable>();

            foreach (g::SysSetTable ctab in ststableList)
            {
                if (!exportAll && !stableNames.Contains(ctab.Name))
                {
                    continue;
                }
                f::BasicInstance<SetTableService>.Instance.LoadColumns(CultureTag, ctab, ref sbr);
                allTables.Add(ctab);
            }
            foreach (string tableName in Dict.Keys)
            {
                DbRecord newDB = Dict[tableName];
                if (!exportAll && !stableNames.Contains(newDB.GetParentCode()))
                {
                    continue;
                }
                allDatabases.Add(newDB);
            }
            int depth = 1;
            x::ZmHash rssHash = new x::ZmHash();
            x::ZmHashList allPageHashList = new x::ZmHashList();
            rssHash.Add(UIDefaultContextType.Pages.ToString(), allPageHashList);
            AddColumnSection(allTables, allPageHashList, depth);
            AddColumnSection(allDatabases, allPageHashList, depth);
            QuanoTec.Util.MdDoc mDoc = new QuanoTec.Util.MdDoc();
            string outMsg = mDoc.ExportStringContent(rssHash);
            _ZmReturnMsg.MsgContent = outMsg;
            return _ZmReturnMsg;
        }

        /// <summary>
        /// Writes a heading one level below depth, wrapped in empty paragraphs. It follows with one
        /// comma-separated paragraph that pairs each table's physical name with its alias. An empty
        /// table list still produces the heading and an empty paragraph.
        /// </summary>
        private void AddColumnSection(List<g::SysSetTable> allTables, x::ZmHashList allPageHashList, int depth)
        {
            x::ZmHashList tHashList = new x::ZmHashList();
            b::WordUtil.AddParagraph(tHashList, string.Empty);
            b::WordUtil.AddCatalogAndChild(allPageHashList, "系统设计的数据表", depth + 1, tHashList);
            b::WordUtil.AddParagraph(tHashList, string.Empty);
            List<string> tabStrList = new List<string>();
            foreach (g::SysSetTable tObj in allTables)
            {
                tabStrList.Add(tObj.PhysicalTableName + "支持:" + tObj.Alias);
            }
            string tabStr = string.Join(",", tabStrList.ToArray());
            b::WordUtil.AddParagraph(tHashList, tabStr);
            b::WordUtil.AddParagraph(tHashList, string.Empty);
        }

        /// <summary>
        /// Writes a table page with eight columns and one row per record, in list order. The parent
        /// code, parent name, child code and child name values pass through
        /// CaseConverter.NormalizeWithUnderscore. The category and group values are written as they
        /// are.
        /// </summary>
        private static void AddColumnSection(List<DbRecord> allDatabases, x::ZmHashList allPageHashList, int depth)
        {
            x::ZmHashList dHashList = new x::ZmHashList();
            b::WordUtil.AddParagraph(dHashList, string.Empty);
            b::WordUtil.AddCatalogAndChild(allPageHashList, "系统设计的存储过程名称", depth + 1, dHashList);
            b::WordUtil.AddParagraph(dHashList, string.Empty);
            x::ZmHash tHash = new x::ZmHash();
            tHash.Add(UIDefaultContextType.PageType.ToString(), UIDefaultContextType.Table.ToString());
            x::ZmHashList dingjiaHashList = new x::ZmHashList();
            tHash.Add(UIDefaultContextType.Rows.ToString(), dingjiaHashList);
            x::ZmHashList colHashList = new x::ZmHashList();
            tHash.Add(UIDefaultContextType.Cols.ToString(), colHashList);
            x::ZmHash col1 = b::WordUtil.AddCol(colHashList, LnFld.TableName, AppEnvironment.Codes.SchemaColumns.Entity_Name);
            x::ZmHash col2 = b::WordUtil.AddCol(colHashList, LnFld.ColName, AppEnvironment.Codes.SchemaColumns.column_name);
            x::ZmHash col3 = b::WordUtil.AddCol(colHashList, UIDefaultContextType.Type.ToString(), AppEnvironment.Codes.SchemaColumns.data_type);
            x::ZmHash col4 = b::WordUtil.AddCol(colHashList, UIDefaultContextType.Length.ToString(), AppEnvironment.Codes.SchemaColumns.character_maximum_length);
            x::ZmHash col5 = b::WordUtil.AddCol(colHashList, LnFld.Precision, AppEnvironment.Codes.SchemaColumns.numeric_precision);
            x::ZmHash col6 = b::WordUtil.AddCol(colHashList, LnFld.Scale, AppEnvironment.Codes.SchemaColumns.numeric_scale);
            x::ZmHash col7 = b::WordUtil.AddCol(colHashList, LnFld.IsRequire, AppEnvironment.Codes.SchemaColumns.col_required_flag);
            x::ZmHash col8 = b::WordUtil.AddCol(colHashList, LnFld.IsPrimary, AppEnvironment.Codes.SchemaColumns.col_primary_flag);
            int dingjiaCount = 1;
            foreach (DbRecord myDB in allDatabases)
            {
                x::ZmHash rowHash = new x::ZmHash();
                b::WordUtil.AddCell(rowHash, col1, CaseConverter.NormalizeWithUnderscore(myDB.GetParentCode()));
                b::WordUtil.AddCell(rowHash, col2, myDB.GetCategoryCode());
                b::WordUtil.AddCell(rowHash, col3, CaseConverter.NormalizeWithUnderscore(myDB.GetParentName()));
                b::WordUtil.AddCell(rowHash, col4, myDB.GetCategoryName());
                b::WordUtil.AddCell(rowHash, col5, CaseConverter.NormalizeWithUnderscore(myDB.GetChildCode()));
                b::WordUtil.AddCell(rowHash, col6, myDB.GetGroupCode());
                b::WordUtil.AddCell(rowHash, col7, CaseConverter.NormalizeWithUnderscore(myDB.GetChildName()));
                b::WordUtil.AddCell(rowHash, col8, myDB.GetGroupName());
                dingjiaHashList.Add(rowHash);
                dingjiaCount++;
            }
            dHashList.Add(tHash);
        }

        /// <summary>
        /// Database export for GencontextAllDocs. It calls AddTableSections with the flag pair
        /// false, true and an empty name list, which is the reverse pairing of BuildDbDoc.
        /// </summary>
        private void WriteDocSection(string CultureTag, SystemDataCache _EV, x::ZmHashList allPageHashList, int depth, g::DocExportConfig exportConfig, StringBuilder sbrMsg)
        {
            AddTableSections(CultureTag, _EV, allPageHashList, depth, exportConfig, false, true, new List<string>(), sbrMsg);
        }
    }
}
