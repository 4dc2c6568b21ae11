/*
 * Builds developer reference documents by collecting class descriptions into docList and then
 * writing them to disk. Start picks one source per ClassDocType: doc-comment blocks parsed from a
 * help JS file, server formula classes from FrameRegister, client UI classes from HtmlModelParser,
 * or the newest JSON definition file for print, workflow and UI design, while the route type
 * writes a diagnostic log. Each collector adds ClassDoc entries keyed by catalog, group and name,
 * and module entries carry prebuilt text in beforeContent instead of methods. SaveClassMethodJs
 * and SaveClassMethod then read docList, so collection has to happen first. Because docList and
 * logB are instance state, entries from earlier Start calls on the same object stay and are
 * written again.
 */
using QuanoTec.Sys;
using QuanoTec.Flow;
using System;
using System.IO;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Model;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Global;
using QuanoTec.Design;
using Core;
using App.Export;

namespace QuanoTec.Toolkit.Test
{
    public class FormGenDoc
    {

        /// <summary>
        /// Output format handed to every ClassDoc this instance creates; Md unless a caller sets it
        /// before Start.
        /// </summary>
        public GenDocType genDocType = GenDocType.Md;



        /// <summary>
        /// Diagnostic text gathered across collectors on this instance; it is written to a file
        /// only by the route collector, and that file then also holds lines left by earlier
        /// collectors.
        /// </summary>
        StringBuilder logB = new StringBuilder();

        /// <summary>
        /// Documents to write, keyed by segments joined with ID_JOIN (or Formula_method plus name
        /// for client classes); WriteDocClsFile turns each key into a folder path, and
        /// Dictionary.Add throws if a key is added twice.
        /// </summary>
        public Dictionary<string, ClassDoc> docList = new Dictionary<string, ClassDoc>();


        public FormGenDoc()
        {

        }

        /// <summary>
        /// 生成二开相关的文档
        /// </summary>
        /// <param name="DocType"></param>
        public void Start(ClassDocType DocType)
        {
            #region 生成 二开开放函数说明文档 
            // The JS type parses the help file into one class doc and writes the combined JS file
            // here, then still reaches SaveClassMethod below, so per-class pages are produced as
            // well.
            if (DocType == ClassDocType.AppJs)
            {
                LoadAndProcessJs();
                SaveClassMethodJs(DocType);
            }
            else if (DocType == ClassDocType.ServerAsp)
            {
                this.foundClassMethodList(DocType);
            }
            else if (DocType == ClassDocType.CodeFlow)
            {
                this.foundRouteClassList(DocType);
            }
            else if (DocType == ClassDocType.Print)
            {
                this.foundPrintClassList(DocType);
            }
            else if (DocType == ClassDocType.WorkFlow)
            {
                this.foundWorkFlowClassList(DocType);
            }
            else if (DocType == ClassDocType.UICs)
            {
                this.foundUIClassList(DocType);
            }
            else if (DocType == ClassDocType.UIDesign)
            {
                this.foundUIDesignClassList(DocType);
            }
            // Runs for every type, so any doc in docList that has members or prebuilt content is
            // written, including docs from earlier calls on this instance.
            this.SaveClassMethod(DocType);


            logB.Append(docList.Count.ToString());
            logB.ToString();
            #endregion
        }
        /// <summary>
        /// 工作流文档生成处理
        /// </summary>
        /// <param name="docType"></param>
        private void foundWorkFlowClassList(ClassDocType docType)
        {
            //获取当前所有工作流控件类信息
            ZmHash programHash = readBizDefJson(FormulaUIConst.WORKFLOW_DEF_JSON_FILE);

            // A missing definition folder or empty JSON ends the run before any module doc is
            // registered, leaving SaveClassMethod nothing new for workflow.
            if (ZmHash.IsNullOrEmpty(programHash))
            {
                return;
            }
            ZmHashList pgList = programHash.GetHashListValue(FormulaUIConst.FIELD_list);
            if (pgList.Count <= 0)
            {
                return;
            }

            //处理Modules级别
            ClassDoc moduleDoc = genModuleClass(FormulaUIConst.APP_NAME, FormulaUIConst.WORKFLOW_MODULE_GROUP, FormulaUIConst.WORKFLOW_CONTROL_CLS, docType);
            StringBuilder sb = new StringBuilder();

            // Each list entry becomes one heading made of its NAME, name and alias separated by
            // spaces, followed by its ROWS hash serialized back to JSON as the body text.
            foreach (ZmHash zh in pgList)
            {
                string name = zh.GetStringValue(FormulaUIConst.FIELD_name);
                string path = zh.GetStringValue(FormulaUIConst.FIELD_NAME);
                string pgAlias = zh.GetStringValue(FormulaUIConst.FIELD_alias);
                string pgInfoValues = JsonHelper.HashToJson(zh.GetHashValue(FormulaUIConst.ROWS));


                moduleDoc.AppendHeading(sb, path + FormulaUIConst.BlankSpace + name + FormulaUIConst.BlankSpace + pgAlias);
                moduleDoc.AppendDocLine(sb, pgInfoValues);
            }
            // Setting beforeContent is what makes SaveClassMethod write this module page although
            // the doc has no methods or fields.
            moduleDoc.beforeContent = sb;



        }
        /// <summary>
        /// 生成打印控件类
        /// </summary>
        private void foundPrintClassList(ClassDocType docType)
        {
            //获取当前所有打印控件类信息
            ZmHash programHash = readBizDefJson(FormulaUIConst.PRINT_DEF_JSON_FILE);
            if (ZmHash.IsNullOrEmpty(programHash))
            {
                return;
            }
            ZmHashList pgList = programHash.GetHashListValue(FormulaUIConst.FIELD_list);
            if (pgList.Count <= 0)
            {
                return;
            }

            //处理Modules级别
            ClassDoc moduleDoc = genModuleClass(FormulaUIConst.APP_NAME, FormulaUIConst.REPORT_MODULE_GROUP, FormulaUIConst.FIELD_STD_PRINT, docType);



            StringBuilder sb = new StringBuilder();

            foreach (ZmHash zh in pgList)
            {
                string name = zh.GetStringValue(FormulaUIConst.FIELD_name);
                string path = zh.GetStringValue(FormulaUIConst.FIELD_NAME);
                string pgAlias = zh.GetStringValue(FormulaUIConst.FIELD_alias);
                // Unlike the workflow variant, the body is the entry's values field taken as a
                // plain string rather than re-serialized JSON.
                string pgInfoValues = zh.GetStringValue(FormulaUIConst.FIELD_values);


                moduleDoc.AppendHeading(sb, path + FormulaUIConst.BlankSpace + name + FormulaUIConst.BlankSpace + pgAlias);
                moduleDoc.AppendDocLine(sb, pgInfoValues);
            }
            moduleDoc.beforeContent = sb;


        }
        /// <summary>
        /// Creates and registers a method-less ClassDoc that holds a whole module's text; name and
        /// sname are both the class type and spath is empty. The key is cata, group and classType
        /// joined by ID_JOIN, so registering the same module twice on one instance makes
        /// Dictionary.Add throw.
        /// </summary>
        private ClassDoc genModuleClass(string cata, string group, string classType, ClassDocType docType)
        {
            ClassDoc moduleDoc = new ClassDoc(genDocType);
            moduleDoc.name = classType;
            moduleDoc.sname = classType;
            moduleDoc.spath = FormulaUIConst.Empty;

            moduleDoc.cata = cata;
            moduleDoc.group = group;
            this.docList.Add(
                moduleDoc.cata + FormulaUIConst.ID_JOIN + moduleDoc.group + FormulaUIConst.ID_JOIN + classType, moduleDoc);

            moduleDoc.DocType = docType;

            return moduleDoc;


        }
        /// <summary>
        /// Treats defFileName as a folder under wwwroot static/js and parses the file with the
        /// latest creation time among those matching JS_SEARCH_PATTERN; returns null when the
        /// folder is missing or holds no match, which callers detect with IsNullOrEmpty.
        /// </summary>
        private ZmHash readBizDefJson(string defFileName)
        {
            StringBuilder defJsonData = new StringBuilder();
            string pgJsonFile = Path.Combine(AppEnvironment.WwwrootPath,
                FormulaUIConst.Static, FormulaUIConst.Js, defFileName);
            if (Directory.Exists(pgJsonFile))
            {
                //读取最新创建的一个文件
                FileInfo lastFileInfo = null;
                DateTime lastTime = DateTime.MinValue;
                DirectoryInfo undoneTabDir = new DirectoryInfo(pgJsonFile);
                foreach (FileInfo file in undoneTabDir.GetFiles(FormulaUIConst.JS_SEARCH_PATTERN))
                {
                    // The strict comparison keeps the first file seen when creation times tie.
                    if (file.CreationTime > lastTime)
                    {
                        lastTime = file.CreationTime;
                        lastFileInfo = file;
                    }
                }

                if (lastFileInfo != null)
                {
                    string sql = File.ReadAllText(lastFileInfo.FullName, Encoding.UTF8);

                    return JsonHelper.JsonToHash(sql);
                }
            }
            return null;
        }
        /// <summary>
        /// （优化）生成函数JS及HTML页
        /// </summary>
        public void SaveClassMethodJs(ClassDocType docType)
        {
            // All qualifying classes go into one file under the formula JS doc folder, which is
            // created on demand.
            string outDocFileJs = Path.Combine(GetRootFolder(), DocSetting.GenToFolder,
                    DocSetting.LocalDocFolder, DocSetting.FormulaJsDocFolder);
            if (!Directory.Exists(outDocFileJs))
            {
                Directory.CreateDirectory(outDocFileJs);
            }


            StringBuilder allClassJs = new StringBuilder();

            foreach (string classPath in docList.Keys)
            {
                ClassDoc classDoc = docList[classPath];
                // Only docs with methods that pass ShouldGenerate contribute; module docs built
                // from beforeContent have no methods and are skipped here.
                if (classDoc.Methods.Count > 0 && classDoc.ShouldGenerate())
                {
                    var jsClass = classDoc.GenPageJsContent();
                    allClassJs.AppendLine(jsClass);
                }
            }
            // The fixed page start is written once, followed by each class's generated JS on its
            // own line; an existing file is replaced.
            File.WriteAllText(Path.Combine(outDocFileJs, DocSetting.FormulaSysMethodsFile),
                    DocSetting.SysFunctionJsPageStart + allClassJs.ToString(), Encoding.UTF8);
        }
        /// <summary>
        /// 生成函数MD页及HTML页
        /// </summary>
        private void SaveClassMethod(ClassDocType docType)
        {
            string outDocFileHtml = Path.Combine(GetRootFolder(), DocSetting.GenToFolder,
                    DocSetting.LocalDocFolder, DocSetting.FormulaHtmlDocFolder);
            if (!Directory.Exists(GetRootFolder()))
            {
                Directory.CreateDirectory(GetRootFolder());
            }
            StringBuilder indexList = new StringBuilder();

            foreach (string classPath in docList.Keys)
            {
                ClassDoc classDoc = docList[classPath];
                // Because && binds tighter than ||, a doc qualifies either by having methods or
                // fields and passing ShouldGenerate, or by carrying before or after content
                // whatever ShouldGenerate returns.
                if ((classDoc.Methods.Count > 0 || classDoc.fields.Count > 0) && classDoc.ShouldGenerate()
                    || (classDoc.beforeContent != null || classDoc.afterContent != null)
                    )
                {

                    var classContent = classDoc.GenPageContent();

                    // Every written page also adds an entry to indexList, but that index is saved
                    // only for ServerAsp.
                    classDoc.AppendGroupBlock(indexList, classPath);
                    WriteDocClsFile(outDocFileHtml, classPath, classContent);
                }
            }

            // The index page uses the first enumerated doc's AppendHeading and AppendDocLine only
            // for formatting: a fixed heading, fixed links to the global, session and
            // configuration pages, then the collected group blocks.
            if (docList.Count > 0 && docType == ClassDocType.ServerAsp)
            {
                //用来生成目录用
                StringBuilder indexContent = new StringBuilder();
                ClassDoc fristCls = docList.Values.First();
                fristCls.AppendHeading(indexContent, "[-----开-----开服务端脚本开发函数参考 开-----开-----]");
                fristCls.AppendDocLine(indexContent, "## [Global.EV.Cache](./global.cache)");
                fristCls.AppendDocLine(indexContent, "## [Global.EV](./global.auth)");
                fristCls.AppendDocLine(indexContent, "## [Asp.HttpSessionState.Session](./httpsessionstate.redis)");
                fristCls.AppendDocLine(indexContent, "## [IConfiguration.appsettings](./iconfiguration.appsettings)");
                indexContent.AppendLine(FormulaUIConst.Empty);
                fristCls.AppendDocLine(indexContent, "## [common.framework.WebUtil](./common.framework.webutil)");
                fristCls.AppendDocLine(indexContent, "## [功能函数](./FunctionCls)");
                indexContent.AppendLine(FormulaUIConst.Empty);
                indexContent.Append(indexList);

                WriteDocClsFile(outDocFileHtml, DocSetting.FormulaClassIndexFile, indexContent.ToString());
            }


        }

        private void WriteDocClsFile(string outDocFileHtml, string docName, string docContent)
        {
            // The extension is added first, then the whole name is split on ID_JOIN so each
            // segment becomes a folder level; a key with segments cata, group and name lands at
            // outDocFileHtml/cata/group/name plus the extension.
            string outFile = docName + DocSetting.DocFileExtName;

            List<string> allpathList = new List<string>() { outDocFileHtml };
            string[] orgFileList = outFile.Split(FormulaUIConst.ID_JOIN, StringSplitOptions.None);
            allpathList.AddRange(orgFileList);
            string allPath = Path.Combine(allpathList.ToArray());

            FileInfo file = new FileInfo(allPath);
            // Folders produced by the split are created on demand, and an existing page is
            // overwritten.
            if (!file.Directory.Exists)
            {
                file.Directory.Create();
            }

            File.WriteAllText(allPath, docContent, Encoding.UTF8);
        }
        #region 应用程序扫描
        /// <summary>
        /// 生成公式逻辑的代码文档
        /// </summary>
        private void foundClassMethodList(ClassDocType docType)
        {
            // Classes without a description are not documented; only their facade class name is
            // logged.
            foreach (ZmHash classInfoHash in FrameRegister.GetAllClassMethodList())
            {
                string classDesc = classInfoHash.GetStringValue(FormulaConst.FIELD_ClassDesc);
                if (!string.IsNullOrEmpty(classDesc))
                {
                    this.genOneFolaClass(classDesc, classInfoHash, docType);
                }
                else
                {
                    logB.AppendLine("GenDoc.foundClassMethodList::" + classInfoHash.GetStringValue(FormulaConst.FIELD_FacadeClassName));
                }
            }
        }

        /// <summary>
        /// 生成路由模块的类信息
        /// </summary>
        private void foundRouteClassList(ClassDocType docType)
        {
            Dictionary<string, FormNode> flowList =
                FlowModelRegister.Instance.models;

            // Hashes of the classes that have a server INIT page and of those that have an HTML
            // page; worjIsOkPage searches them for each flow class.
            ZmHash asppgHash = FlowModelRegister._getAllCreateCsharpHash(FlowConst.INIT);
            ZmHash htmlpgHash = FlowModelRegister._getAllCreateCsharpHash(FlowConst.HTML);
            List<ToolboxEntry> cids = ToolboxEntry.BuildEntries();
            object
                classExmaple = null;
            List<string> otherClassList = new List<string>();
            Dictionary<string, int> bizClassList = new Dictionary<string, int>();


            string basePath = Path.Combine(AppEnvironment.WwwrootPath,
                        FormulaUIConst.Static, FormulaUIConst.Js, FormulaUIConst.P_RouteBasePageInfo);
            string routePath = Path.Combine(AppEnvironment.WwwrootPath,
                        FormulaUIConst.Static, FormulaUIConst.Js, FormulaUIConst.P_RouteFormInfo);
            // Both route files are read with File.ReadAllText, which throws if either is missing;
            // only the form route hash is kept, and its keys and values end the log.
            readRouteJson(basePath);
            ZmHash rInfoRoute = readRouteJson(routePath);
            foreach (string className in flowList.Keys)
            {
                FormNode cbd = flowList[className];
                //判断是否已实现页面配置
                bool aspFlag = worjIsOkPage(className, asppgHash);
                bool jsFlag = worjIsOkPage(className, htmlpgHash);
                string statusPage = FormulaUIConst.Empty;
                // The status is the combined marker when both pages exist, otherwise the kind of
                // page that exists; classes with neither keep an empty status and go to
                // otherClassList.
                if (aspFlag && jsFlag)
                {
                    statusPage = FormulaUIConst.BIZ_ACPInit;
                }
                else if (aspFlag)
                {
                    statusPage = FlowConst.INIT;
                }
                else if (jsFlag)
                {
                    statusPage = FlowConst.HTML;
                }
                else
                {
                    otherClassList.Add(className);
                }

                //获取分类名
                string catanameCode = GetCataGroup(cbd.Name, cids)?.GetCode();

                //读取类信息
                string pageName = cbd.Parent.Invoke(classExmaple).GetType().BaseType.FullName.ToString();
                if (bizClassList.ContainsKey(pageName))
                {
                    bizClassList[pageName] = bizClassList[pageName] + 1;
                }
                else
                {
                    bizClassList.Add(pageName, 1);
                }

                logB.AppendLine(FormulaUIConst.BlankSpace + className + FormulaUIConst.BlankSpace + statusPage
                    + FormulaUIConst.BlankSpace + catanameCode + FormulaUIConst.BlankSpace + pageName);
            }
            foreach (string pageClassPath in bizClassList.Keys)
            {
                //获取类信息
                Type objType = this.GetType().Assembly.GetType(pageClassPath);

                List<string> valueHelpClassList = new List<string>();
                // valueHelpClassList receives the ancestor names walked while classifying the base
                // type as bill, list or other page.
                string valueHelpClassType = genValueHelpClassType(objType, valueHelpClassList);

                logB.AppendLine(pageClassPath + FormulaUIConst.BlankSpace + bizClassList[pageClassPath].ToString()
                    + FormulaUIConst.BlankSpace + valueHelpClassType
                    + FormulaUIConst.BlankSpace + string.Join(FormulaUIConst.SEC_JOIN, valueHelpClassList));
            }

            foreach (string routeKey in rInfoRoute.Keys)
            {
                logB.AppendLine(routeKey);
                logB.AppendLine(rInfoRoute.GetStringValue(routeKey));
            }
            // The log, including anything already in logB, is written to the route class log file
            // under wwwroot static/js, replacing earlier content.
            File.WriteAllText(Path.Combine(AppEnvironment.WwwrootPath,
                        FormulaUIConst.Static, FormulaUIConst.Js, FormulaUIConst.P_RouteClassLog), logB.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Parses a whole JSON file into a ZmHash; File.ReadAllText throws if the path does not
        /// exist.
        /// </summary>
        private ZmHash readRouteJson(string routePgJsonFile)
        {
            string sql = File.ReadAllText(routePgJsonFile, Encoding.UTF8);

            return JsonHelper.JsonToHash(sql);
        }

        /// <summary>
        /// 沿继承链查找页面类的类型（最多五层）
        /// </summary>
        private string genValueHelpClassType(Type objType, List<string> valueHelpClassList)
        {
            int level = 0;
            // Checks objType and at most four ancestors by simple name, and each step records the
            // next base name. For T0 : T1 : bill page class, it checks T0, adds T1, checks T1,
            // adds the bill class name, then returns BizBillPageClass with the list [T1, bill
            // class]. A fifth ancestor can be recorded but is never checked, and a null base stops
            // the walk early with the other-page result.
            while (level < 5)
            {
                if (objType.Name == FormulaUIConst.BizBillPageClass)
                {
                    return FormulaUIConst.BizBillPageClass;
                }
                if (objType.Name == FormulaUIConst.BizListPageClass)
                {
                    return FormulaUIConst.BizListPageClass;
                }
                Type baseType = objType.BaseType;
                if (baseType == null)
                {
                    break;
                }
                valueHelpClassList.Add(baseType.Name);
                level++;
                objType = baseType;
            }
            return FormulaUIConst.BizOtherPageClass;
        }

        /// <summary>
        /// 按名称查找分类
        /// </summary>
        private ToolboxEntry GetCataGroup(string name, List<ToolboxEntry> cids)
        {
            // Linear search returning the first entry whose title equals name, or null when none
            // does.
            foreach (ToolboxEntry cid in cids)
            {
                if (cid.GetTitle() == name)
                {
                    return cid;
                }
            }
            return null;
        }

        /// <summary>
        /// 判断路由模块是否存在小型程序、页面
        /// </summary>
        /// <param name="className"></param>
        /// <param name="pgHash"></param>
        /// <returns></returns>
        private bool worjIsOkPage(string className, ZmHash pgHash)
        {
            // Looks two levels deep, at the outer rows and then each row's own rows, and matches
            // when a child's parent field equals the class name.
            foreach (ZmHash rh in pgHash.GetHashListValue(FormulaUIConst.FIELD_rows))
            {
                foreach (ZmHash rowMH in rh.GetHashListValue(FormulaUIConst.FIELD_rows))
                {
                    if (rowMH.GetStringValue(FormulaUIConst.FIELD_parent) == className)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 生成公式逻辑（表单交互逻辑）的代码文档
        /// </summary>
        private void foundUIClassList(ClassDocType docType)
        {
            // Only hashes with a non-empty class description become documents, and that
            // description is used as the class summary.
            foreach (ZmHash classInfoHash in HtmlModelParser.BuildHashList())
            {
                string classDesc = classInfoHash.GetStringValue(FormulaUIConst.FIELD_classDesc);
                if (!string.IsNullOrEmpty(classDesc))
                {
                    this.genClientFolaClass(classDesc, classInfoHash, docType);
                }
            }
        }


        /// <summary>
        /// 生成页面设计的文档
        /// </summary>
        private void foundUIDesignClassList(ClassDocType docType)
        {
            // Registry entries decide which pages are written; the JSON list only adds per-page
            // values.
            Dictionary<string, NamedItem> uiFull = ModelRegistry2.Instance.Entries;
            ZmHash zh = readBizDefJson(FormulaUIConst.UI_DEF_JSON_FILE);

            if (ZmHash.IsNullOrEmpty(zh))
            {
                return;
            }
            ZmHashList plist = zh.GetHashListValue(FormulaUIConst.FIELD_list);

            if (plist.Count <= 0)
            {
                return;
            }
            //处理Modules级别
            ClassDoc moduleDoc = genModuleClass(FormulaUIConst.APP_NAME,
                FormulaUIConst.DESIGN_MODULE_GROUP, FormulaUIConst.FIELD_BaseDesignModel, docType);
            StringBuilder sb = new StringBuilder();

            Dictionary<string, ZmHash> pageinfoDict = new Dictionary<string, ZmHash>();
            // Indexes list entries by name; when names repeat, the first entry wins.
            foreach (ZmHash pgInfo in plist)
            {
                string pageName = pgInfo.GetStringValue(FormulaUIConst.FIELD_name);
                if (!pageinfoDict.ContainsKey(pageName))
                {
                    pageinfoDict.Add(pageName, pgInfo);
                }
            }

            foreach (string path in uiFull.Keys)
            {
                NamedItem regInfo = uiFull[path];
                string type = regInfo.GetText();
                string name = regInfo.GetName();
                // Each entry's factory is invoked with null to build a model instance, whose two
                // text properties are set from the entry before its runtime type is written out.
                BaseDesignModel bdMod = regInfo.Parent().Invoke(null);

                bdMod.outputText = type;
                bdMod.TagStyleText = name;

                // Defaults for names absent from the JSON: index -1 and an empty icon class.
                int idx = -1;
                string idtp = FormulaUIConst.Empty;
                if (pageinfoDict.ContainsKey(name))
                {
                    idx = pageinfoDict[name].GetIntValue(FormulaUIConst.FIELD_parentLevel);
                    idtp = pageinfoDict[name].GetStringValue(FormulaUIConst.FIELD_iconCls);

                }

                // The heading is text, name, parent level and icon class separated by spaces, so a
                // page missing from the JSON shows -1 and nothing after it; the body line is the
                // model's runtime type name.
                moduleDoc.AppendHeading(sb, type + FormulaUIConst.BlankSpace + name + FormulaUIConst.BlankSpace + idx.ToString() + FormulaUIConst.BlankSpace + idtp);
                string allTp = bdMod.GetType().ToString();
                moduleDoc.AppendDocLine(sb, allTp);
            }
            moduleDoc.beforeContent = sb;


        }

        #endregion
        /// <summary>
        /// （优化）加载已存在的注释生成页面及函数相关的Js页面
        /// </summary>
        public void LoadAndProcessJs()
        {
            // Every block of the help file goes into this single class doc, registered under the
            // module catalog and group with the JS class name as its key.
            ClassDoc classDoc = new ClassDoc(genDocType);
            string jsClassName = ZmString.JSClassName;
            classDoc.name = jsClassName;
            classDoc.sname = jsClassName;
            classDoc.spath = FormulaUIConst.Empty;

            classDoc.cata = DocSetting.ModuleCata;
            classDoc.group = DocSetting.ModuleGroup;
           
            docList.Add(classDoc.cata + FormulaUIConst.ID_JOIN + classDoc.group + FormulaUIConst.ID_JOIN + jsClassName, classDoc);
            ClassDocType docType = ClassDocType.AppJs;
            classDoc.DocType = docType;

            string file = Path.Combine(this.GetRootFolder(), DocSetting.GenToFolder,
                DocSetting.JsResFolder, DocSetting.WebJsHtmlFolder, DocSetting.SysHelpJsFile);
            List<string> commentList = new List<string>();
            bool isBeginFlag = false;
            // Lines between the start flag and any of the three end flags, compared after
            // trimming, form one block that is processed when its end flag appears. Text outside
            // blocks is ignored, a repeated start flag discards the unfinished block, and a block
            // with no end flag before the end of the file is dropped.
            using (StreamReader streamReader = new StreamReader(file, Encoding.UTF8))
            {
                while (!streamReader.EndOfStream)
                {
                    string fileRow = streamReader.ReadLine();
                    if (fileRow.Trim() == DocSetting.MthodDocStartFlag)
                    {
                        isBeginFlag = true;
                        commentList = new List<string>();
                    }
                    else if (fileRow.Trim() == DocSetting.MthodDocEndFlagPublic ||
                        fileRow.Trim() == DocSetting.MthodDocEndFlagPrivate ||
                        fileRow.Trim() == DocSetting.MthodDocEndFlagUI)
                    {
                        isBeginFlag = false;
                        this.DealAppHomeJsDocFile(classDoc, commentList);
                    }
                    else if (isBeginFlag)
                    {
                        commentList.Add(fileRow);
                    }
                }
            }
        }




        /// <summary>
        /// Turns one comment block into a method entry. The text is split into sections at lines
        /// beginning with '@', and each finished section goes to processMethodDoc with its tag,
        /// which fills the description, statement, parameter list and return doc.
        /// </summary>
        private void DealAppHomeJsDocFile(ClassDoc classDoc, List<string> commentList)
        {
            //区分函数和注解
            string methodDesc = FormulaUIConst.Empty;
            string methodStatement = FormulaUIConst.Empty;

            List<MemberDoc> returnList = new List<MemberDoc>();
            StringBuilder nextSB = new StringBuilder();
            // Text before the first tag is treated as the description section.
            string field = DocSetting.MethodFieldDescflag;
            MemberDoc reutrnDoc = new MemberDoc();
            for (int i = 0; i < commentList.Count; i++)
            {
                // Spaces and '*' are stripped only to detect tags; untagged lines are appended in
                // their original form.
                string comment = commentList[i].Trim().Trim('*').Trim();
                if (comment.StartsWith('@'))
                {
                    // The previous section is flushed before a new one starts, so sections are
                    // handled in file order.
                    processMethodDoc(field, nextSB, ref methodDesc,
                               ref methodStatement, returnList, reutrnDoc);

                    nextSB = new StringBuilder();

                    // The tag name runs from after '@' to the first space, or to the end when
                    // there is none: '@param {string} id key' gives field 'param' and first line
                    // '{string} id key', while '@private' gives field 'private' and an empty line.
                    int splitPlace = comment.IndexOf(FormulaUIConst.BlankSpace);
                    if (splitPlace < 0)
                    {
                        splitPlace = comment.Length;
                    }
                    field = comment.Substring(1, splitPlace - 1).Trim();
                    //刷新当前
                    nextSB.AppendLine(splitPlace < comment.Length ? comment.Substring(splitPlace + 1) : FormulaUIConst.Empty);
                }
                else
                {
                    nextSB.AppendLine(commentList[i]);
                }

            }
            // Flushes the last section; an empty block leaves nextSB empty and nothing is
            // processed.
            if (nextSB.Length > 0)
            {
                this.processMethodDoc(field, nextSB, ref methodDesc,
                               ref methodStatement, returnList, reutrnDoc);
            }
            // A block becomes a method only if it produced a statement not already present in the
            // class, so a method repeated in the file is kept once.
            if (!string.IsNullOrEmpty(methodStatement))
            {
                if (!classDoc.IsExistMethod(methodStatement))
                {
                    classDoc.AddMethod(methodDesc, methodStatement, returnList, reutrnDoc);
                }
            }
        }
        /// <summary>
        /// Interprets one section by its tag, and unknown tags are ignored. methodDesc and
        /// methodStatement are ref because the strings are replaced, while returnList and reutrnDoc
        /// are changed in place and shared with the caller.
        /// </summary>
        private void processMethodDoc(string field, StringBuilder innerCommentSB,
            ref string methodDesc, ref string methodStatement, List<MemberDoc> returnList, MemberDoc reutrnDoc)
        {

            if (field == DocSetting.MethodFieldDescflag)
            {
                methodDesc = innerCommentSB.ToString();
            }
            else if (field == DocSetting.MethodFieldNamePrefix)
            {
                // Trims and removes Environment.NewLine, which is what AppendLine added, so a
                // statement spread over several lines is joined into one.
                methodStatement = innerCommentSB.ToString().Trim().Replace(Environment.NewLine, FormulaUIConst.Empty);
            }
            else if (field == DocSetting.MethodFieldParameter)
            {
                MemberDoc paraDoc = new MemberDoc();
                string innerComment = innerCommentSB.ToString().Trim();

                // Expects text shaped like '{type} name summary': the type is read from index 1 up
                // to '}', so a '}' must be present. For '{string} id the key' the type is
                // 'string', the name 'id' and the summary 'the key'; with no space after the name,
                // the rest is all name.
                int parameP1 = innerComment.IndexOf('}');
                paraDoc.returnType = innerComment.Substring(1, parameP1 - 1);
                string pName = innerComment.Substring(parameP1 + 1).Trim();

                int parameP2 = pName.IndexOf(' ');
                if (parameP2 > 0)
                {
                    paraDoc.name = pName.Substring(0, parameP2);
                    paraDoc.summary = pName.Substring(parameP2 + 1).Trim();
                }
                else
                {
                    paraDoc.name = pName;
                }
                returnList.Add(paraDoc);
            }
            else if (field == DocSetting.MethodFieldReturn)
            {
                string innerComment = innerCommentSB.ToString().Trim();

                int reutnP1 = innerComment.IndexOf('}');
                // A '}' after the first character splits type from summary, so '{number} total'
                // gives 'number' and 'total'; otherwise the type defaults to OBJECT and the whole
                // text is the summary.
                if (reutnP1 > 0)
                {
                    reutrnDoc.returnType = innerComment.Substring(1, reutnP1 - 1);
                    reutrnDoc.summary = innerComment.Substring(reutnP1 + 1).Trim();
                }
                else
                {
                    reutrnDoc.returnType = FormulaUIConst.OBJECT;
                    reutrnDoc.summary = innerComment;
                }
            }
        }


        #region 依赖函数
        /// <summary>
        /// 获取函数服务端函数信息
        /// </summary>
        /// <param name="classDesc"></param>
        /// <param name="classInfoHash"></param>
        private void genOneFolaClass(string classDesc, ZmHash classInfoHash, ClassDocType docType)
        {
            // Builds one server class doc from a registered class hash: names, summary, catalog
            // and group, then one method per facade definition that has a description.
            ClassDoc classDoc = new ClassDoc(genDocType);
            string classFullPath = classDesc + DocSetting.MethodClsJoin
                + classInfoHash.GetStringValue(FormulaConst.FIELD_FacadeClassName);
            classDoc.name = classInfoHash.GetStringValue(FormulaConst.FIELD_FacadeClassName);
            classDoc.DocType = docType;
            string orgNamespce = classFullPath;
            // The full path is the class description joined with the facade name; the part after
            // the last '.' becomes sname and the part before it spath, so X.Y.Z gives Z and X.Y.
            int classP = orgNamespce.LastIndexOf('.');
            classDoc.sname = orgNamespce.Substring(classP + 1);
            classDoc.spath = orgNamespce.Substring(0, classP);

            classDoc.summary = classInfoHash.GetStringValue(FormulaConst.FIELD_FacadeClassDesc);

            classDoc.cata = DocSetting.FormulaClassCata;
            classDoc.group = DocSetting.FormulaAppGroup;
            // Two specific class descriptions move the class from the default app group into the
            // ID group or the global group.
            if (classDesc == DocSetting.FormulaAppBHClassDesc)
            {
                classDoc.group = DocSetting.FormulaIdGroup;
            }
            else if (classDesc == DocSetting.FormulaAppIHClassDesc)
            {
                classDoc.group = DocSetting.FormulaGlobalGroup;
            }

            this.docList.Add(classDoc.cata + FormulaUIConst.ID_JOIN + classDoc.group + FormulaUIConst.ID_JOIN + classDoc.name, classDoc);


            foreach (ZmHash methodHash in classInfoHash.GetHashListValue(FormulaConst.FIELD_FaceDefList))
            {
                // Methods lacking a description are logged and left out of the document.
                if (!methodHash.ContainsKey(FormulaConst.FIELD_FacadeFunDesc))//添加日志
                {
                    logB.AppendLine("not FacadeFunDesc" + classDoc.name + DocSetting.MethodClsJoin + methodHash.GetStringValue(FormulaConst.FIELD_FacadeFunName));
                }
                else
                {
                    List<MemberDoc> returnList = new List<MemberDoc>();

                    MemberDoc reutrnDoc = new MemberDoc();
                    // Each bill list entry becomes one parameter with its name, description and
                    // type value.
                    ZmHashList blist = methodHash.GetHashListValue(FormulaConst.FIELD_BillList);
                    if (blist != null && blist.Count > 0)
                    {
                        foreach (ZmHash zmhash in blist)
                        {
                            MemberDoc paraDoc = new MemberDoc();
                            paraDoc.name = zmhash.GetStringValue(FormulaConst.FIELD_FacadeFunName);
                            paraDoc.summary = zmhash.GetStringValue(FormulaConst.FIELD_FacadeFunDesc);
                            paraDoc.returnType = zmhash.GetStringValue(FormulaConst.FIELD_FacadeParaTypeValue);

                            returnList.Add(paraDoc);
                        }
                    }
                    string returnDesc = methodHash.GetStringValue(FormulaConst.FIELD_FacadeReturnDesc);
                    // With a return description, the return type value fills both name and type;
                    // without one, the name is set to the Nothing constant and type and summary
                    // stay unset.
                    if (!string.IsNullOrEmpty(returnDesc))
                    {
                        reutrnDoc.name = methodHash.GetStringValue(FormulaConst.FIELD_FacadeReturnTypeValue);
                        reutrnDoc.returnType = methodHash.GetStringValue(FormulaConst.FIELD_FacadeReturnTypeValue);
                        reutrnDoc.summary = returnDesc;
                    }
                    else
                    {
                        reutrnDoc.name = FormulaUIConst.Nothing;
                    }


                    MethodDoc md = classDoc.AddMethod(
                        methodHash.GetStringValue(FormulaConst.FIELD_FacadeFunDesc),
                        methodHash.GetStringValue(FormulaConst.FIELD_FacadeFunName),
                        returnList, reutrnDoc
                        );

                    // A method is marked static only when IsStatic is exactly 1.
                    if (methodHash.GetIntValue(FormulaConst.FIELD_IsStatic) == 1)
                    {
                        md.staticType = FormulaConst.FIELD_IsStatic;
                    }
                }
            }
        }
        /// <summary>
        /// 获取函数客户端函数信息
        /// </summary>
        /// <param name="actClass"></param>
        /// <param name="classInfoHash"></param>
        private void genClientFolaClass(string actClass, ZmHash classInfoHash, ClassDocType docType)
        {
            // Client classes use the UI class name for name, sname and spath, and the passed
            // description as summary.
            ClassDoc classDoc = new ClassDoc(genDocType);
            classDoc.name = classInfoHash.GetStringValue(FormulaUIConst.FIELD_uiClassName);
            classDoc.DocType = docType;

            classDoc.sname = classDoc.name;
            classDoc.spath = classDoc.name;
            classDoc.summary = actClass;

            classDoc.cata = DocSetting.FormulaSysClientCata;



            classDoc.group = DocSetting.FormulaSysClientGroup;
            // The key is Formula_method plus the name rather than the catalog and group form, so
            // WriteDocClsFile splits it into different folders.
            this.docList.Add(DocSetting.Formula_method + classDoc.name, classDoc);

            foreach (ZmHash methodHash in classInfoHash.GetHashListValue(FormulaUIConst.FIELD_methodDefList))
            {
                // Client methods are recorded as fields through AddField, static when the static
                // value equals the True constant; entries without a description are skipped
                // without logging.
                if (methodHash.ContainsKey(FormulaUIConst.FIELD_methodDesc))
                {
                    classDoc.AddField(
                        methodHash.GetStringValue(FormulaUIConst.FIELD_methodDesc),
                        methodHash.GetStringValue(FormulaUIConst.FIELD_methodName),
                        methodHash.GetStringValue(FormulaUIConst.FIELD_methodReturnDesc),
                        methodHash.GetStringValue(FormulaUIConst.FIELD_static) == FormulaUIConst.True
                        );
                }
            }
            logB.ToString();
        }




        #endregion


        private string GetRootFolder()
        {
            DirectoryInfo folder = new DirectoryInfo(AppEnvironment.RootPath);
            // Output is rooted at the parent of the application root folder.
            return folder.Parent.FullName;
        }



    }
}
