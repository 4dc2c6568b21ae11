/*
 * Turns menu targets (forms, reports and free pages) into nested catalog, paragraph and image
 * entries of a Word-style document tree held in ZmHashList objects. ExportMenuTarget builds the
 * page model for one target and parses its script unit into a function list. It then hands off to
 * AddMenuCatalog (forms, recursing into child pages), to inline report or free-page sections, and
 * to AddItemParagraphs for the function reference. Captured page details are looked up by
 * namespace-joined keys: entries whose type equals ResourceKeys.apex() become screenshots through
 * AddImageEntry, and other entries are written out as recorded request and response text. Which
 * sections appear depends on config.ExportType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using App.Export;
using Binding;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Core;
using Core2;
using DataAccess2;
using Services;
using Utilities;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using DallaRen.Expressions;

namespace QuanoTec.Sys.Core
{
    public partial class LoadGenData
    {
        /// <summary>
        /// Appends one menu target to doc at heading depth level; errors collects lookup failures
        /// from the fetch and build calls. When singlePage is true and the target is a free page,
        /// targetName names a single page rather than a controller, and only that page is written.
        /// Nothing is written when no page is built or when the build left no label texts in the
        /// cache.
        /// </summary>
        private void ExportMenuTarget(string appNo, Dictionary<string, Dictionary<string, string>> pageDetails, MenuTargetType targetType, string targetName, bool singlePage, SystemDataCache cache, ZmHashList doc, int level, DocExportConfig config, StringBuilder errors)
        {
            PageViewModel page = null;
            Dictionary<string, string> labelTexts = null;
            switch (targetType)
            {
                case MenuTargetType.Form:
                    page = BuildFormWithOptions(appNo, cache, true, targetName, false, errors);
                    break;
                case MenuTargetType.Report:
                    page = BuildReportRoot(cache, true, targetName, errors);
                    break;
                case MenuTargetType.FreePage:
                    // By default targetName is taken as the controller SNO. In single-page mode it
                    // is first looked up as a page SNO, and that page's RouteKey replaces it. If
                    // that lookup fails, targetName is kept.
                    SysFreeController findController = new SysFreeController() { SNO = targetName };
                    if (singlePage)
                    {
                        SysFreePage freePage = null;
                        if (BasicInstance<FreePageService>.Instance.FetchRecord(appNo, targetName, out freePage, ref errors))
                        {
                            findController.SNO = freePage.RouteKey;
                        }
                    }
                    SysFreeController controller = null;
                    if (BasicInstance<FreeControllerCore>.Instance.FetchRecord(appNo, findController, out controller, ref errors))
                    {
                        List<SysFreePage> freePages = null;
                        // The controller's free pages are fetched by the resolved controller.SNO.
                        // If either fetch fails, page stays null and the method returns early.
                        if (BasicInstance<FreePageService>.Instance.FetchRecord(appNo, controller.SNO, out freePages, ref errors))
                        {
                            page = BuildAndRegisterFreePage(appNo, cache, controller, freePages, ref errors);
                        }
                    }
                    break;
            }

            // The label texts gathered while building the page are taken out, and the cache gets a
            // fresh dictionary. This happens before the early-return check, so the next target
            // starts with an empty collection even when this one writes nothing.
            labelTexts = cache.LabelTexts;
            cache.LabelTexts = new Dictionary<string, string>();
            if (page == null || labelTexts == null || labelTexts.Count <= 0)
            {
                return;
            }

            // nameSpace is the prefix for every page-details key used below, for example nameSpace
            // plus a function name or a free page name.
            string nameSpace = ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), new string[] { page.AppCode(), page.CategoryName(), page.TargetName() });
            // Only the text under the last key in enumeration order is parsed; its first type
            // declaration supplies the modifiers for the unit remark.
            string lastKey = labelTexts.Keys.Last();
            CompilationUnit unit = ScriptParser.Parse(labelTexts[lastKey], null, true);
            TypeDeclaration typeDeclaration = unit.TypeDeclarations[0];
            MemberDeclaration member = ScriptHelpers.FindScriptUnit(unit);
            ZmHash unitInfo = new ZmHash();
            unitInfo.Add(ResourceKeys.ahqd(), ResourceKeys.ahva());
            unitInfo.Add(ResourceKeys.ajsv(), member.GetName());
            // functions is stored in unitInfo under avki before it is filled, so the entries added
            // in the loop below are the ones AddItemParagraphs later reads back from unitInfo.
            ZmHashList functions = new ZmHashList();
            unitInfo.Add(ResourceKeys.avki(), functions);
            FrameRegister.AddUnitInfo(unitInfo, member, unit.GetNamespace());
            Modifiers modifiers = typeDeclaration.Modifiers();
            string unitRemark = ScriptHelpers.ResolveNameFromAnnotations(member.Code, modifiers != null ? modifiers.Annotations : new List<Annotation>());
            unitInfo.Set(ResourceKeys.akso(), unitRemark);
            // Only class-body items whose context carries a method become function entries, in
            // body order; other members are skipped.
            foreach (ScopedStatement statement in member.ClassBody.Items)
            {
                if (statement.GetContext() != null && statement.GetContext().Method != null)
                {
                    FunctionDeclarationStatement function = statement.GetContext().Method.GetFunction();
                    ZmHash functionInfo = new ZmHash();
                    functionInfo.Add(ResourceKeys.ajsv(), function.Name);
                    FrameRegister.AddFunctionInfo(functionInfo, function);
                    string functionRemark = ScriptHelpers.ResolveNameFromAnnotations(statement.GetContext().Code, statement.GetContext().Method.GetFunction().GetModifiers().Annotations);
                    functionInfo.Set(ResourceKeys.akso(), functionRemark);
                    functions.Add(functionInfo);
                }
            }

            ZmHashList catalog = null;
            if (targetType == MenuTargetType.Form)
            {
                // Forms start AddMenuCatalog at depth 0, so the top form gets its list and edit
                // screenshots and its children are nested below it.
                catalog = AddMenuCatalog(appNo, pageDetails, page, cache, nameSpace, doc, 0, level, config, errors);
            }
            else if (targetType == MenuTargetType.Report)
            {
                ZmHashList reportCatalog = WordUtil.AddCatalog(doc, page.TargetAlias(), level).GetHashListValue(ResourceKeys.aken());
                catalog = reportCatalog;
                // ApiDoc keeps just the report heading. Other types add the page section with
                // search fields, display fields and list operations one and two levels deeper.
                if (config.ExportType != DocExportType.ApiDoc)
                {
                    ZmHashList pageSection = new ZmHashList();
                    AddPageSection(page, pageDetails, nameSpace, pageSection, config);
                    ZmHashList listOperates = new ZmHashList();
                    ZmHashList editOperates = new ZmHashList();
                    AddOperateParagraphs(page, page.Operates(), listOperates, editOperates);
                    ZmHashList searchFields = new ZmHashList();
                    ZmHashList displayFields = new ZmHashList();
                    ZmHashList fieldRemarks = new ZmHashList();
                    AddFieldParagraphs(page, searchFields, displayFields, fieldRemarks);
                    WordUtil.AddCatalogAndChild(reportCatalog, ResourceKeys.avkj(), level + 1, pageSection);
                    WordUtil.AddCatalogAndChild(pageSection, ResourceKeys.avkk(), level + 2, searchFields);
                    WordUtil.AddCatalogAndChild(pageSection, ResourceKeys.avkl(), level + 2, displayFields);
                    WordUtil.AddCatalogAndChild(pageSection, ResourceKeys.avkm(), level + 2, listOperates);
                }
            }
            else
            {
                string title = page.FreeController().Alias;
                // SimpleDoc replaces the controller alias with the fixed avkn heading.
                if (config.ExportType == DocExportType.SimpleDoc)
                {
                    title = ResourceKeys.avkn();
                }
                ZmHashList freeCatalog = WordUtil.AddCatalog(doc, title, level).GetHashListValue(ResourceKeys.aken());
                catalog = freeCatalog;
                if (config.ExportType != DocExportType.ApiDoc && page.FreePages() != null && page.FreePages().Count > 0)
                {
                    foreach (SysFreePage freePage in page.FreePages())
                    {
                        // Free pages with FreeType above zero are never documented. In single-page
                        // mode, every page other than targetName is skipped as well.
                        if (freePage.FreeType > 0)
                        {
                            continue;
                        }
                        if (singlePage && freePage.SNO != targetName)
                        {
                            continue;
                        }

                        ZmHashList freePageSection = new ZmHashList();
                        WordUtil.AddCatalogAndChild(freeCatalog, freePage.Alias, level, freePageSection);
                        // The login layout applies only to SimpleDoc when the page name equals
                        // avht. It wraps the screenshot with an introduction built from the
                        // controller and page names and a closing paragraph.
                        bool isLoginPage = config.ExportType == DocExportType.SimpleDoc && freePage.Name == ResourceKeys.avht();
                        if (isLoginPage)
                        {
                            string intro = ResourceKeys.avko() + page.FreeController().Name + ResourceKeys.ajsh() + freePage.Name + ResourceKeys.ajna();
                            intro += ResourceKeys.avkp();
                            WordUtil.AddParagraph(freePageSection, intro);
                        }
                        ZmHashList imageSection = new ZmHashList();
                        // The screenshot detail key is nameSpace joined with the page name. If no
                        // captured image was added, AddLoginPageIfMatched draws a login page, but
                        // only for pages whose alias matches avlv.
                        string pageKey = ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), new string[] { nameSpace, freePage.Name });
                        Dictionary<string, string> detail = GetPageDetails(pageDetails, pageKey);
                        AddImageEntry(page, detail, imageSection, config);
                        if (imageSection == null || imageSection.Count < 1)
                        {
                            AddLoginPageIfMatched(page, freePage, imageSection, config);
                        }
                        WordUtil.AddCatalogAndChild(freePageSection, ResourceKeys.avkq(), level + 1, imageSection);
                        if (isLoginPage)
                        {
                            WordUtil.AddParagraph(freePageSection, ResourceKeys.avkr());
                        }
                    }
                }
            }

            // The function reference is written for every export type except OpDoc, SimpleDoc and
            // ProdDoc. It goes one level below the target heading, with each function one level
            // further down. ApiDoc uses the avks heading and the other types use avkt.
            if (config.ExportType != DocExportType.OpDoc && config.ExportType != DocExportType.SimpleDoc && config.ExportType != DocExportType.ProdDoc)
            {
                ZmHashList functionSection = new ZmHashList();
                AddItemParagraphs(page, pageDetails, nameSpace, unitInfo, functionSection, level + 2, config);
                WordUtil.AddCatalogAndChild(catalog, config.ExportType != DocExportType.ApiDoc ? ResourceKeys.avkt() : ResourceKeys.avks(), level + 1, functionSection);
            }
        }

        /// <summary>
        /// Builds the heading for a form page and returns its child list so callers can attach more
        /// sections under it. depth counts recursion through child pages, while level is the
        /// heading depth: a top call at level 1 puts the list and edit sections at 2 and their
        /// field and operation lists at 3, and a child form's heading lands at 3.
        /// </summary>
        private ZmHashList AddMenuCatalog(string appNo, Dictionary<string, Dictionary<string, string>> pageDetails, PageViewModel page, SystemDataCache cache, string nameSpace, ZmHashList doc, int depth, int level, DocExportConfig config, StringBuilder errors)
        {
            ZmHashList catalog = WordUtil.AddCatalog(doc, page.TargetAlias(), level).GetHashListValue(ResourceKeys.aken());
            // ApiDoc needs only the heading, because functions are attached by the caller.
            if (config.ExportType == DocExportType.ApiDoc)
            {
                return catalog;
            }

            ZmHashList listSection = new ZmHashList();
            ZmHashList editSection = new ZmHashList();
            // Screenshots and edit-page fallbacks are produced only for the top page (depth 0).
            // Child pages keep empty list and edit sections but still get field and operation
            // paragraphs.
            if (depth < 1)
            {
                AddPageSection(page, pageDetails, nameSpace, listSection, config);
            }
            if (depth < 1)
            {
                // The edit screenshot key is nameSpace joined with amcn. When no image detail
                // matches, BuildEditPage fills editSection instead.
                string editKey = ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), new string[] { nameSpace, ResourceKeys.amcn() });
                Dictionary<string, string> editDetail = GetPageDetails(pageDetails, editKey);
                AddImageEntry(page, editDetail, editSection, config);
                if (editSection == null || editSection.Count < 1)
                {
                    BuildEditPage(page, editSection, config);
                }
            }

            ZmHashList listOperates = new ZmHashList();
            ZmHashList editOperates = new ZmHashList();
            AddOperateParagraphs(page, page.Operates(), listOperates, editOperates);
            ZmHashList searchFields = new ZmHashList();
            ZmHashList displayFields = new ZmHashList();
            ZmHashList fieldRemarks = new ZmHashList();
            AddFieldParagraphs(page, searchFields, displayFields, fieldRemarks);

            WordUtil.AddCatalogAndChild(catalog, ResourceKeys.alpd(), level + 1, listSection);
            string title = ResourceKeys.avkk();
            // SimpleDoc appends an explanatory suffix to each subsection title. The list
            // operations and edit operations share the avkm base title but get different suffixes.
            if (config.ExportType == DocExportType.SimpleDoc)
            {
                title += ResourceKeys.avku();
            }
            WordUtil.AddCatalogAndChild(listSection, title, level + 2, searchFields);
            title = ResourceKeys.avkv();
            if (config.ExportType == DocExportType.SimpleDoc)
            {
                title += ResourceKeys.avkw();
            }
            WordUtil.AddCatalogAndChild(listSection, title, level + 2, displayFields);
            title = ResourceKeys.avkm();
            if (config.ExportType == DocExportType.SimpleDoc)
            {
                title += ResourceKeys.avkx();
            }
            WordUtil.AddCatalogAndChild(listSection, title, level + 2, listOperates);

            WordUtil.AddCatalogAndChild(catalog, ResourceKeys.avky(), level + 1, editSection);
            title = ResourceKeys.avkz();
            if (config.ExportType == DocExportType.SimpleDoc)
            {
                title += ResourceKeys.avla();
            }
            WordUtil.AddCatalogAndChild(editSection, title, level + 2, fieldRemarks);
            title = ResourceKeys.avkm();
            if (config.ExportType == DocExportType.SimpleDoc)
            {
                title += ResourceKeys.avlb();
            }
            WordUtil.AddCatalogAndChild(editSection, title, level + 2, editOperates);

            // Each child page recurses with depth + 1 and level + 2, under a shared children
            // section at level + 1. The same nameSpace is passed down, so child detail keys use
            // the parent's prefix.
            if (page.children != null && page.children.Count > 0)
            {
                ZmHashList childSection = new ZmHashList();
                WordUtil.AddCatalogAndChild(catalog, ResourceKeys.alrf(), level + 1, childSection);
                foreach (PageViewModel child in page.children)
                {
                    AddMenuCatalog(appNo, pageDetails, child, cache, nameSpace, childSection, depth + 1, level + 2, config, errors);
                }
            }
            return catalog;
        }

        /// <summary>
        /// Writes one block per function collected in unitInfo: name heading, result type,
        /// parameters, annotation remark, then any captured call details. An empty function list
        /// writes nothing.
        /// </summary>
        private void AddItemParagraphs(PageViewModel page, Dictionary<string, Dictionary<string, string>> pageDetails, string nameSpace, ZmHash unitInfo, ZmHashList doc, int level, DocExportConfig config)
        {
            ZmHashList functions = unitInfo.GetHashListValue(ResourceKeys.avki());
            if (functions.Count < 1)
            {
                return;
            }
            foreach (ZmHash function in functions)
            {
                string functionName = function.GetStringValue(ResourceKeys.ajsv());
                string functionKey = ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), new string[] { nameSpace, functionName });
                Dictionary<string, string> detail = GetPageDetails(pageDetails, functionKey);
                // For ApiDoc, a function with no captured detail, or whose detail is a screenshot
                // (type apex), is left out completely. Other export types still list such
                // functions without the capture part.
                if (config.ExportType == DocExportType.ApiDoc && (detail == null || detail[ResourceKeys.akqh()] == ResourceKeys.apex()))
                {
                    continue;
                }

                WordUtil.AddCatalog(doc, functionName, level);
                string resultType = function.GetStringValue(ResourceKeys.aksl());
                // The result type line is skipped when the type is empty or equal to aigd.
                if (!string.IsNullOrEmpty(resultType) && resultType != ResourceKeys.aigd())
                {
                    WordUtil.AddParagraph(doc, ResourceKeys.avlc() + resultType);
                }
                string remark = function.GetStringValue(ResourceKeys.akso());
                ZmHashList parameters = function.GetHashListValue(ResourceKeys.aksu());
                if (parameters.Count > 0)
                {
                    WordUtil.AddParagraph(doc, ResourceKeys.avld());
                    foreach (ZmHash parameter in parameters)
                    {
                        string parameterName = parameter.GetStringValue(ResourceKeys.ajsv());
                        string parameterType = parameter.GetStringValue(ResourceKeys.akss());
                        // Each parameter is written as its type, the aiym separator, then its
                        // name.
                        WordUtil.AddParagraph(doc, parameterType + ResourceKeys.aiym() + parameterName);
                    }
                }
                if (!string.IsNullOrEmpty(remark))
                {
                    WordUtil.AddParagraph(doc, ResourceKeys.avle());
                    WordUtil.AddParagraph(doc, remark);
                }
                if (detail == null)
                {
                    continue;
                }

                // The indexer throws KeyNotFoundException if a detail lacks any of these four
                // keys. The checks at 269 and 306 happen after the lookups they depend on.
                string fileNo = detail[ResourceKeys.apfa()];
                string detailType = detail[ResourceKeys.akqh()];
                string query = detail[ResourceKeys.akil()];
                string method = detail[ResourceKeys.ajxu()];
                // Screenshot details are handled by AddImageEntry, not listed as calls here.
                if (detailType == ResourceKeys.apex())
                {
                    continue;
                }

                WordUtil.AddParagraph(doc, ResourceKeys.avlf());
                WordUtil.AddParagraph(doc, ResourceKeys.avlg() + detailType);
                WordUtil.AddParagraph(doc, ResourceKeys.avlh() + method);
                WordUtil.AddParagraph(doc, ResourceKeys.avli() + query);
                // A request body file is read only for akov-type details; the response file is
                // tried for every non-image detail. Each file is included only when RequestMonitor
                // resolves a path for the function key and fileNo, and is read as UTF-8.
                if (detailType == ResourceKeys.akov())
                {
                    string requestPath = ResourceKeys.ahpr();
                    if (RequestMonitor.Instance.TryGetFilePath(functionKey, fileNo, ResourceKeys.apey(), ref requestPath))
                    {
                        string requestText = File.ReadAllText(requestPath, Encoding.UTF8);
                        WordUtil.AddParagraph(doc, ResourceKeys.avlj());
                        WordUtil.AddParagraph(doc, requestText);
                    }
                }
                string responsePath = ResourceKeys.ahpr();
                if (RequestMonitor.Instance.TryGetFilePath(functionKey, fileNo, ResourceKeys.allz(), ref responsePath))
                {
                    string responseText = File.ReadAllText(responsePath, Encoding.UTF8);
                    WordUtil.AddParagraph(doc, ResourceKeys.avlk());
                    WordUtil.AddParagraph(doc, responseText);
                }
            }
        }

        /// <summary>
        /// Fills doc with the list screenshot for forms (key suffix aqcn) or reports (key suffix
        /// ambh). If no captured image was added, it draws the page through BuildFormListPage or
        /// BuildListPage. Free pages get nothing here.
        /// </summary>
        private void AddPageSection(PageViewModel page, Dictionary<string, Dictionary<string, string>> pageDetails, string nameSpace, ZmHashList doc, DocExportConfig config)
        {
            if (page.TargetType() == MenuTargetType.Form)
            {
                string formKey = ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), new string[] { nameSpace, ResourceKeys.aqcn() });
                Dictionary<string, string> formDetail = GetPageDetails(pageDetails, formKey);
                AddImageEntry(page, formDetail, doc, config);
                if (doc == null || doc.Count < 1)
                {
                    BuildFormListPage(page, doc, config);
                    return;
                }
            }
            else if (page.TargetType() == MenuTargetType.Report)
            {
                string reportKey = ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), new string[] { nameSpace, ResourceKeys.ambh() });
                Dictionary<string, string> reportDetail = GetPageDetails(pageDetails, reportKey);
                AddImageEntry(page, reportDetail, doc, config);
                if (doc == null || doc.Count < 1)
                {
                    BuildListPage(page, doc, config);
                }
            }
        }

        /// <summary>
        /// Adds one captured screenshot to doc, but only when detail exists and its type is apex;
        /// other detail types return without adding anything. The query carries the image key,
        /// width and height. A non-numeric width or height makes Convert.ToInt32 throw
        /// FormatException.
        /// </summary>
        private void AddImageEntry(PageViewModel page, Dictionary<string, string> detail, ZmHashList doc, DocExportConfig config)
        {
            if (detail == null || detail.Keys.Count <= 0)
            {
                return;
            }

            string fileNo = detail[ResourceKeys.apfa()];
            string detailType = detail[ResourceKeys.akqh()];
            string query = detail[ResourceKeys.akil()];
            if (detailType != ResourceKeys.apex())
            {
                return;
            }

            Dictionary<string, string> queryValues = ParseQueryString(query);
            string imageKey = queryValues[ResourceKeys.ajwg()].Trim();
            string width = queryValues[ResourceKeys.akej()].Trim();
            string height = queryValues[ResourceKeys.akek()].Trim();
            string imagePath = ResourceKeys.ahpr();
            // The image file is looked up by image key and fileNo with the ajnk extension. If no
            // file is found, nothing is added, and callers then fall back to a drawn page.
            if (!RequestMonitor.Instance.TryGetFilePath(imageKey, fileNo, ResourceKeys.ajnk(), ref imagePath))
            {
                return;
            }

            // When a file type is configured, the image is copied into ExportPath/ImagePathName,
            // which is created on demand and overwritten if present. The document then references
            // the relative path ImagePathName + ajsh + imageKey + ajnk instead of the monitor's
            // path.
            if (config.FileType != default)
            {
                string imageDirectory = Path.Combine(config.ExportPath, config.ImagePathName);
                if (!Directory.Exists(imageDirectory))
                {
                    Directory.CreateDirectory(imageDirectory);
                }
                string imageFileName = imageKey + ResourceKeys.ajnk();
                string targetPath = Path.Combine(imageDirectory, imageFileName);
                File.Copy(imagePath, targetPath, true);
                imagePath = config.ImagePathName + ResourceKeys.ajsh() + imageFileName;
            }
            WordUtil.AddImage(doc, imagePath, Convert.ToInt32(width), Convert.ToInt32(height));
        }

        /// <summary>
        /// Splits "a=1&amp;b=2" into {a: 1, b: 2}. Values are not unescaped. A pair without '='
        /// throws IndexOutOfRangeException, and a repeated name makes Add throw ArgumentException.
        /// For "a=x=y", only x is kept as the value of a.
        /// </summary>
        private Dictionary<string, string> ParseQueryString(string query)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string pair in query.Split('&'))
            {
                string[] parts = pair.Split('=');
                values.Add(parts[0], parts[1]);
            }
            return values;
        }

        /// <summary>
        /// Returns null rather than throwing for an unknown key; every caller treats null as "no
        /// captured detail".
        /// </summary>
        private Dictionary<string, string> GetPageDetails(Dictionary<string, Dictionary<string, string>> pageDetails, string key)
        {
            return pageDetails.ContainsKey(key) ? pageDetails[key] : null;
        }

        /// <summary>
        /// Splits a page's enabled fields into three paragraph lists. Forms fill all three, while
        /// reports fill only search and display fields, so fieldRemarks stays empty for them.
        /// </summary>
        private void AddFieldParagraphs(PageViewModel page, ZmHashList searchFields, ZmHashList displayFields, ZmHashList fieldRemarks)
        {
            if (page.TargetType() == MenuTargetType.Form)
            {
                foreach (string fieldKey in page.FormFieldMap().Keys)
                {
                    SysSetFormField field = page.FormFieldMap()[fieldKey];
                    if (!field.IsEnabled)
                    {
                        continue;
                    }

                    // The remark comes from the table column whose SNO matches field.ColumnSNO. If
                    // no column matches or its Remark is empty, the ahpr default is used.
                    string remark = ResourceKeys.ahpr();
                    SysSetColumn column = SysSetColumn.FindColumnBySNO(page.Table().ColumnList, field.ColumnSNO);
                    if (column != null && !string.IsNullOrEmpty(column.Remark))
                    {
                        remark = column.Remark;
                    }
                    string fieldName = field.Name;
                    string tagTypeName = ModelHelper.GetTagTypeName(field.TagType);
                    // Every enabled form field gets a remark line, whether or not it is displayed
                    // or searchable.
                    WordUtil.AddParagraph(fieldRemarks, fieldName + ResourceKeys.alia() + tagTypeName + ResourceKeys.aiym() + remark);
                    if (field.Display)
                    {
                        WordUtil.AddParagraph(displayFields, fieldName);
                    }
                    if (field.QuickSearch)
                    {
                        string searchText = fieldName + ResourceKeys.alia() + tagTypeName;
                        // Number, date and datetime search fields get the extra avll suffix.
                        if (field.TagType == TagType.inputnumber || field.TagType == TagType.ctrdate || field.TagType == TagType.ctrdatetime)
                        {
                            searchText += ResourceKeys.avll();
                        }
                        WordUtil.AddParagraph(searchFields, searchText);
                    }
                }
            }
            else if (page.TargetType() == MenuTargetType.Report)
            {
                foreach (SysReportField field in page.ReportMain().ReportFields)
                {
                    if (!field.IsEnabled)
                    {
                        continue;
                    }

                    string alias = field.Alias;
                    // PickList and PickListAndPopUpLink fields are labelled amjb, and every other
                    // mapping type is labelled avlm. All enabled report fields are listed as
                    // displayed.
                    string typeName = field.Type == FieldMappingType.PickList || field.Type == FieldMappingType.PickListAndPopUpLink ? ResourceKeys.amjb() : ResourceKeys.avlm();
                    if (field.QuickSearch)
                    {
                        WordUtil.AddParagraph(searchFields, alias + ResourceKeys.alia() + typeName);
                    }
                    WordUtil.AddParagraph(displayFields, alias);
                }
            }
        }

        /// <summary>
        /// Fills list and edit operation paragraphs. Forms and reports start the list with avln.
        /// Forms also get three standard list entries and two standard edit entries built from the
        /// target alias, followed by the configured operates.
        /// </summary>
        private void AddOperateParagraphs(PageViewModel page, List<SysOperate> operates, ZmHashList listOperates, ZmHashList editOperates)
        {
            if (page.TargetType() == MenuTargetType.Form || page.TargetType() == MenuTargetType.Report)
            {
                WordUtil.AddParagraph(listOperates, ResourceKeys.avln());
                if (page.TargetType() == MenuTargetType.Form)
                {
                    WordUtil.AddParagraph(listOperates, ResourceKeys.avlo() + page.TargetAlias() + ResourceKeys.avlp());
                    WordUtil.AddParagraph(listOperates, ResourceKeys.avlq() + page.TargetAlias() + ResourceKeys.avlp());
                    WordUtil.AddParagraph(listOperates, ResourceKeys.avlr() + page.TargetAlias() + ResourceKeys.avlp());
                    WordUtil.AddParagraph(editOperates, ResourceKeys.avls() + page.TargetAlias() + ResourceKeys.avlp());
                    WordUtil.AddParagraph(editOperates, ResourceKeys.avlt());
                }
            }
            foreach (SysOperate operate in operates)
            {
                ZmHashList target = listOperates;
                // On a form every operate lands in editOperates, whatever its PageType. On a
                // report, only Edit-type operates do; for example, a list-type operate goes to
                // listOperates and an Edit-type one to editOperates.
                if (operate.PageType == OpPageType.Edit || page.TargetType() == MenuTargetType.Form)
                {
                    target = editOperates;
                }
                string text = operate.DisplayName;
                if (!string.IsNullOrEmpty(operate.Remark))
                {
                    // The remark is appended after the alia separator only when it is non-empty.
                    text = text + ResourceKeys.alia() + operate.Remark;
                }
                WordUtil.AddParagraph(target, text);
            }
        }

        /// <summary>
        /// Builds a left-right page frame: a 250-wide left menu titled with the module code and
        /// showing the app's menu tree, and a 60-high top bar. Both carry menuTitle as the current
        /// menu.
        /// </summary>
        private DrawingFullPage CreateMenuPage(PageViewModel page, string appNo, string menuTitle, ZmHashList doc, DocExportConfig config)
        {
            DrawingFullPage fullPage = new DrawingFullPage() { IsLeftRight = true };
            DrawingLeftMenu leftMenu = new DrawingLeftMenu();
            leftMenu.CurMenuTitle = menuTitle;
            leftMenu.Title = page.DataContext().GetGlobalSettings().ModuleCode;
            leftMenu.Menus = GetMenuTree(page.DataContext(), appNo);
            leftMenu.Width = 250;
            fullPage.Controls.Add(leftMenu);
            DrawingTopBar topBar = new DrawingTopBar();
            topBar.Height = 60;
            topBar.CurMenuTitle = menuTitle;
            fullPage.Controls.Add(topBar);
            return fullPage;
        }

        /// <summary>
        /// The menu tree is cached per app under avlu + appNo, so repeated pages of one app fetch
        /// it once. A null result is stored but is fetched again on the next call because of the
        /// null check.
        /// </summary>
        private ZmHash GetMenuTree(SystemDataCache cache, string appNo)
        {
            string cacheKey = ResourceKeys.avlu() + appNo;
            ZmHash menuTree = cache.GetStoredValue(cacheKey) as ZmHash;
            if (menuTree == null)
            {
                menuTree = QuanoTec.WebApp.Service.SysMenuController.GetTreeHash(appNo, 0);
                cache.SetStoredValue(cacheKey, menuTree);
            }
            return menuTree;
        }

        /// <summary>
        /// Draws a login page only for free pages whose alias equals avlv; other pages get no
        /// fallback image.
        /// </summary>
        private void AddLoginPageIfMatched(PageViewModel page, SysFreePage freePage, ZmHashList doc, DocExportConfig config)
        {
            if (freePage.Alias == ResourceKeys.avlv())
            {
                AddLoginPage(page, freePage, doc, config);
            }
        }

        /// <summary>
        /// Builds a free-type drawing page with a login panel titled with the module code. The
        /// panel has account and password cells, both starting with the ahpr value, and two custom
        /// buttons, the first labelled with the same avlv text as the alias check.
        /// </summary>
        private void AddLoginPage(PageViewModel page, SysFreePage freePage, ZmHashList doc, DocExportConfig config)
        {
            DrawingPage drawingPage = new DrawingPage();
            drawingPage.PageType = DrawingPageType.Free;
            DrawingLogInPanel loginPanel = new DrawingLogInPanel();
            loginPanel.ClearLayout();
            drawingPage.Controls.Add(loginPanel);
            loginPanel.Title = page.DataContext().GetGlobalSettings().ModuleCode;

            DrawingFlexLayoutCell cell = new DrawingFlexLayoutCell();
            cell.Tag = ResourceKeys.avlw();
            cell.Value = ResourceKeys.ahpr();
            cell.label = ResourceKeys.avlx();
            loginPanel.drawingAccount = cell;

            cell = new DrawingFlexLayoutCell();
            cell.Tag = ResourceKeys.avly();
            cell.Value = ResourceKeys.ahpr();
            cell.label = ResourceKeys.amja();
            loginPanel.drawingPassword = cell;

            DrawingBtnList buttons = new DrawingBtnList();
            buttons.BtnType = DrawingBtnType.Custom;
            DrawingBtn button = new DrawingBtn();
            button.Text = ResourceKeys.avlv();
            buttons.Controls.Add(button);
            button = new DrawingBtn();
            button.Text = ResourceKeys.avlz();
            buttons.Controls.Add(button);
            loginPanel.drawingBtnList = buttons;

            // The page is prepared for list output and then registered under avma + page name;
            // both steps write into the same doc.
            PrepareListPage(drawingPage, page, doc, config);
            RegisterPageControl(ResourceKeys.avma() + freePage.Name, drawingPage, page, doc, config);
        }
    }
}
