/*
 * Serves the HTTP actions for free page records: creating, editing, copying, deleting, listing,
 * importing, building design or run URLs, and checking a page's scripts. Each action collects
 * messages in a StringBuilder that it passes to FreePageService and related singletons, which it
 * reaches through BasicInstance<T>.Instance with the current session key. It answers with the JSON
 * helpers, returning early after a success. Failure paths fall through to a final false response
 * that carries the collected text. Adding and updating run the private SetModel overloads to fill
 * defaults or to validate CSS and scripts before saving, then bind package functions after the
 * save.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;
using DallaRen;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.GenCode;
using Services;
using Storage;
using Core;
using App.Export;
using CodeGen.Pages;

namespace QuanoTec.WebApp.Service
{

    /// <summary>
    ///	自由页面
    /// </summary>
    [DesignRoute("SysFreePage/[action].aspx")]
    public class SysFreePageController : WebAppServiceBase
    {
        /// <summary>
        /// 增加
        /// </summary>
        public void addData()
        {
            // Messages from ModelFromPostData, the CSS check and the service calls all gather here
            // and are sent back with false if any step fails.
            var StrErr = new StringBuilder();
            var model = new SysFreePage();
            // Fills the model from the posted form; when this returns false nothing is saved and
            // the collected errors are returned.
            if (ModelFromPostData(model, ref StrErr))
            {
                // A new record always gets a fresh GUID string as its key, so any posted SerialNo
                // is overwritten before saving.
                model.SerialNo = AppEnvironment.NewGuidString();
                // The custom CSS has to pass TryProcessCss before any save; its messages are
                // appended to StrErr.
                if (CssParserHelper.TryProcessCss(model.CustomStyle, StrErr))
                {
                    // Fills defaults only: a FreeType 0 page with no OnLoadScript gets an empty
                    // script and ScriptType 5.
                    SetModel(model, StrErr);
                    // Both calls must return true; because of &&, RemovePage runs only after
                    // AddRecord succeeded, and a failure of either skips the package binding, menu
                    // and log.
                    if (BasicInstance<FreePageService>.Instance.AddRecord(CurrentSession.GetSessionKey(), model, ref StrErr)
                        && BasicInstance<FreePageService>.Instance.RemovePage(CurrentSession.GetSessionKey(), model, ref StrErr))
                    {
                        // 绑定包目录【硬资源】
                        BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetSessionKey(), model, model.PackageFuns, ref StrErr);

                        // The controller is looked up by the page's RouteKey; only its AppNO is
                        // used below, for the menu.
                        SysFreeController freeController = null;
                        var freeControllerTemp = new SysFreeController()
                        {
                            SerialNo = model.RouteKey
                        };
                        // A menu is created only when the controller is found, FreeType is 0 and
                        // PageId is positive; otherwise the add still reports success with no
                        // menu.
                        if (BasicInstance<FreeControllerCore>.Instance.FetchRecord(CurrentSession.GetSessionKey(), freeControllerTemp, out freeController, ref StrErr)
                           && model.FreeType == 0
                            && model.PageId > 0)
                        {
                            SysMenu outMenu;
                            // 创建菜单
                            BasicInstance<MenuService>.Instance.CreatePageMenu(CurrentSession.GetSessionKey(), model, freeController.AppNO
                          , MenuTargetType.FreePage, "", model.Alias, out outMenu, ref StrErr);



                        }
                        // Logs the add and answers true with the new SerialNo under
                        // AppConfig.PKeyName; the outcomes of SaveChildren and CreatePageMenu do
                        // not change this response.
                        WriteModelAddLog(model, AppConfig.LoggerCode);
                        JSON.WriteResponseWithData(Context, true, new JSON().AddString(AppConfig.PKeyName, model.SerialNo));
                        return;
                    }
                }
            }

            // Reached when the post cannot be read, the CSS is rejected or a save fails.
            JSON.WriteResponseWithBuilder(Context, false, StrErr);
        }

        /// <summary>
        /// 编辑
        /// </summary>
        public void detailData()
        {
            // Same save sequence as addData, but the posted SerialNo is kept and there are no
            // defaults, package binding, menu or log.
            var StrErr = new StringBuilder();
            var model = new SysFreePage();
            if (ModelFromPostData(model, ref StrErr))
            {
                // Whatever the client posted, the record is stored as not IsSystem.
                model.IsSystem = false;// 不容许编辑系统默认组件
                if (CssParserHelper.TryProcessCss(model.CustomStyle, StrErr))
                {
                    if (BasicInstance<FreePageService>.Instance.AddRecord(CurrentSession.GetSessionKey(), model, ref StrErr)
                     && BasicInstance<FreePageService>.Instance.RemovePage(CurrentSession.GetSessionKey(), model, ref StrErr))
                    {

                        JSON.WriteResponseWithData(Context, true, new JSON().AddString(AppConfig.PKeyName, model.SerialNo));
                        return;
                    }
                }
            }
            // Reached when the post cannot be read, the CSS is rejected or a save fails.
            JSON.WriteResponseWithBuilder(Context, false, StrErr);
        }

        /// <summary>
        /// 更新最新组件
        /// </summary>
        public void doNewest(string id)
        {
            // Replaces a stored page with the entry held in SysInitData.SysFreePageDic under the
            // same id.
            var StrErr = new StringBuilder();

            // An empty id or an id absent from the dictionary gives false with an empty message.
            if (!string.IsNullOrEmpty(id) && SysInitData.SysFreePageDic.ContainsKey(id))
            {
                // The record comes from GetFreePageCopy; IsSystem is then cleared on that returned
                // object before the update.
                var model = SysInitData.GetFreePageCopy(id);
                model.IsSystem = false;// 不容许编辑系统默认组件
                if (BasicInstance<FreePageService>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), model, ref StrErr))
                {

                    JSON.WriteResponse(Context, true);
                    return;
                }
            }
            // Reached for an unknown id or when UpdateRecord fails.
            JSON.WriteResponseWithBuilder(Context, false, StrErr);
        }

        /// <summary>
        /// 复制新建
        /// </summary>
        public void copyData()
        {
            // Duplicates the posted page through the service, which hands back the new record.
            var StrErr = new StringBuilder();
            var model = new SysFreePage();
            if (ModelFromPostData(model, ref StrErr))
            {
                SysFreePage newModel = null;
                if (BasicInstance<FreePageService>.Instance.DuplicatePage(CurrentSession.GetSessionKey(), model, out newModel, ref StrErr))
                {
                    // The log names the new record (newModel), not the posted source.
                    WriteModelAddLog(newModel, AppConfig.LoggerCode);
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }
            // Reached when the post cannot be read or DuplicatePage fails.
            JSON.WriteResponseWithBuilder(Context, false, StrErr);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public void deleteData(string id)
        {
            // Deletes by id and logs the record the service returns.
            var StrErr = new StringBuilder();
            var model = new SysFreePage
            {
                SerialNo = id
            };
            SysFreePage outModel = null;
            // An empty id skips the service call and answers false with no message.
            if (!string.IsNullOrEmpty(id)
                 && BasicInstance<FreePageService>.Instance.TakeRecord(CurrentSession.GetSessionKey(), model, out outModel, ref StrErr))
            {
                // outModel is the record returned by TakeRecord, so the log holds its stored
                // fields, not only the id.
                WriteModelDeleteLog(outModel, AppConfig.LoggerCode);
                JSON.WriteResponse(Context, true);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, StrErr);

        }

        /// <summary>
        /// 进行设计调试运行
        /// </summary>
        public void doDesignRun(string id, bool isrun)
        {
            // Builds the URL for running or designing a page and returns it together with the
            // page's data.
            var StrErr = new StringBuilder();
            var model = new SysFreePage
            {
                SerialNo = id
            };
            if (!string.IsNullOrEmpty(id))
            {
                SysFreePage outModel = null;
                if (BasicInstance<FreePageService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), model, out outModel, ref StrErr))
                {
                    // Result hash: the URL, a default image name, then every field written by
                    // WriteData.
                    ZmHash result = new ZmHash();

                    var curProject = AppEnvironment.CurProject;
                    // GenerateType decides the branch below: a run (isrun true) of a SinglePage
                    // uses the app-node path, and every other case uses the FreePageMark path.
                    var genType = outModel.GenerateType;
                    // 独立页面，考虑共享节点
                    var urlPath = "";
                    // CustomScript serves here as an optional alias template for the last path
                    // segment.
                    var category = outModel.CustomScript;
                    // AfterLoadScript holds the page's parameter list as JSON; when it is empty
                    // the list stays empty, so every Count check below sees 0.
                    var paramJson = outModel.AfterLoadScript;
                    var paramHashList = new ZmHashList();
                    if (!string.IsNullOrEmpty(paramJson))
                    {
                        paramHashList = JsonHelper.ParseHashList(paramJson);
                    }
                    // For example, isrun false on a SinglePage still takes the else branch,
                    // because the design URL always uses the FreePageMark form.
                    if (isrun && genType == GenerateTypeEnum.SinglePage)
                    {
                        // 输出结构
                        var page = outModel.AppName;
                        // The path starts with the app node followed by the page's AppName.
                        urlPath = ViewImportType.AppNode + page;
                        // 控制器单页路径：    包.应用.独立页面.程序名.组件名（第一个参数传NO）
                        urlPath += ViewImportType.FreePageNode;
                        // 使用名称路径
                        urlPath += ZmNameSpace.JoinNotEmpty(ZmNameSpace.NameSp,
                            new string[] { outModel.AppCodeIgnoreName, outModel.CategoryCodeIgnoreName
                                , outModel.FunKeyIgnoreName, outModel.Name
                        });
                        // 前置参数
                        if (paramHashList.Count > 0)
                        {
                            // Parameters are appended after UrlArgsChar, joined with DotChar and
                            // EqualChar; this branch ignores the alias template.
                            var paramStr = ScriptPattern.JoinHashes(paramHashList, ViewImportType.DotChar, ViewImportType.EqualChar);
                            urlPath += ViewImportType.UrlArgsChar + paramStr;
                        }
                    }
                    else
                    {
                        // 控制器使用别名组件名
                        var funKey = outModel.Name;
                        // With an alias template, its placeholders are filled from the parameter
                        // list and the result replaces Name as the final segment.
                        if (!string.IsNullOrEmpty(category))
                        {
                            funKey = ScriptPattern.ReplaceWithValues(category, paramHashList, ViewImportType.DotChar, ViewImportType.EqualChar);
                        }
                        // FreePageMark both opens the path and separates the segments; segments
                        // that are null or empty are skipped by JoinNotEmpty.
                        urlPath = ViewImportType.FreePageMark;
                        urlPath += ZmNameSpace.JoinNotEmpty(ViewImportType.FreePageMark,
                            new string[] { outModel.AppCodeIgnoreName, outModel.CategoryCodeIgnoreName
                                , outModel.FunKeyIgnoreName, funKey});
                        // 如果是Vue服务器，承载没有主控制器的，需要添加目录
                        if (outModel.ViewCodeType == ViewCodeTypeEnum.VueServer)
                        {
                            // VueServer pages get PageFileMark after the name and before any query
                            // part.
                            urlPath += ViewImportType.PageFileMark;
                        }
                        // 没有别名的加参数
                        if (string.IsNullOrEmpty(category) && paramHashList.Count > 0)
                        {
                            // Parameters are appended only when no alias template was used,
                            // because the template already consumed them.
                            var paramStr = ScriptPattern.JoinHashes(paramHashList, ViewImportType.DotChar, ViewImportType.EqualChar);
                            urlPath += ViewImportType.UrlArgsChar + paramStr;
                        }
                    }

                    // The host prefix switches to ServerNameSSL for HTTPS requests.
                    var urlPrev = AppEnvironment.ServerName;
                    if (Request.IsHttpsRequest())
                    {
                        urlPrev = AppEnvironment.ServerNameSSL;
                    }
                    // Prefix, then run or design domain, then path; for example an HTTPS run gives
                    // ServerNameSSL + DomainRun + urlPath.
                    if (isrun)
                    {
                        result.Add(AppConfig.UrlName, urlPrev + curProject.DomainRun + urlPath);
                    }
                    else
                    {
                        result.Add(AppConfig.UrlName, urlPrev + curProject.DomainDesign + urlPath);
                    }

                    // Also returns the default image name used for pages without an app.
                    result.Add(AppConfig.DefaultImgName, ViewImportType.GenDefaultImgNoApp);

                    // 加载设置自己的主容器视图模型
                    outModel.WriteData(result);

                    JSON.WriteResponseWithHash(Context, true, result);
                    return;
                }
            }
            // Reached for an empty id or when the record cannot be fetched.
            JSON.WriteResponseWithBuilder(Context, false, StrErr);

        }


        /// <summary>
        /// 转发布版
        /// </summary>
        public void transOnlineToNone(string id)
        {
            // Syncs the stored page's layout through PageBuilder.
            var StrErr = new StringBuilder();

            SysFreePage model = null;
            var tmpModel = new SysFreePage
            {
                SerialNo = id
            };

            // There is no empty-id check here; whether the id is accepted is left to FetchRecord.
            if (BasicInstance<FreePageService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), tmpModel, out model, ref StrErr))
            {
                // Called with two nulls and false; the response is true once the fetch succeeds,
                // as nothing here reads a result from this call.
                PageBuilder.SyncFreePageLayout(model, null, null, false);

                JSON.WriteResponse(Context, true);
                return;
            }
            // Reached when the record cannot be fetched.
            JSON.WriteResponseWithBuilder(Context, false, StrErr);
        }

        /// <summary>
        /// 获取信息
        /// </summary>
        public void getData(string id)
        {
            // Returns one page's fields, plus a latest flag when a built-in version exists.
            var StrErr = new StringBuilder();
            var modelTemp = new SysFreePage
            {
                SerialNo = id
            };
            // An empty id gives false with no message.
            if (!string.IsNullOrEmpty(id))
            {
                SysFreePage model = null;
                if (BasicInstance<FreePageService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), modelTemp, out model, ref StrErr))
                {
                    // Calls PackageFunService.AddRecord on the fetched page before its fields are
                    // written out; the response does not depend on the result.
                    BasicInstance<PackageFunService>.Instance.AddRecord(CurrentSession.GetSessionKey(), model, ref StrErr);
                    var result = new ZmHash();
                    model.WriteData(result);

                    // IsLatest is set to true only when the SerialNo is a key in
                    // SysInitData.SysFreePageDic; otherwise this code does not add it.
                    if (SysInitData.SysFreePageDic.ContainsKey(model.SerialNo))
                    {
                        result.Set(ZMFieldDefDefine.IsLatest.CodeString, true);
                    }

                    JSON.WriteResponseWithHash(Context, true, result);
                    return;
                }
            }
            // Reached for an empty id or when the fetch fails.
            JSON.WriteResponseWithBuilder(Context, false, StrErr);
        }

        /// <summary>
        /// 列表页
        /// </summary>
        public void getDataList()
        {
            // Lists pages as two parallel arrays: keys and display names.
            var StrErr = new StringBuilder();
            // 通过自定义条件查询获取对象集合
            List<SysFreePage> models;
            // With no custom condition the first service call fills models; otherwise, or if that
            // call fails, TakeRecord is tried with queryParam.
            String queryParam = Request.QueryString(ZMFieldDefDefine.ReqSelfDef.CodeString);
            if (
                (string.IsNullOrEmpty(queryParam) && BasicInstance<FreePageService>.Instance.AddRecord(CurrentSession.GetSessionKey(), out models, ref StrErr))
                 || BasicInstance<FreePageService>.Instance.TakeRecord(CurrentSession.GetSessionKey(), queryParam, out models, ref StrErr)
                )
            {

                // JsonKeyValues holds the SerialNo values and JsonValues the display names, in the
                // same order, so index i in one matches index i in the other.
                var JsonKeyValues = new StringBuilder();
                var JsonValues = new StringBuilder();
                JsonValues.Append(JSON.ArrayStart);
                JsonKeyValues.Append(JSON.ArrayStart);

                // JsonPre puts a Separator before every item except the first, so no separator
                // leads or trails.
                var JsonPre = false;
                // 从数据库获取的对象构建成json条目
                foreach (var model in models)
                {
                    if (JsonPre)
                    {
                        JsonValues.Append(JSON.Separator);
                        JsonKeyValues.Append(JSON.Separator);
                    }
                    // The display name is Name, or Name followed by the Alias in parentheses; for
                    // example Name "Edit" with Alias "e1" shows as Edit(e1).
                    var itemName = model.Name;
                    if (!string.IsNullOrEmpty(model.Alias))
                    {
                        itemName += "(" + model.Alias + ")";
                    }
                    JsonValues.Append(JSON.StringValueMark);
                    // Each StringValueMark inside the text gets a backslash in front of it; other
                    // characters are written unchanged.
                    JsonValues.Append(itemName.Replace(JSON.StringValueMark, "\\" + JSON.StringValueMark));
                    JsonValues.Append(JSON.StringValueMark);

                    JsonKeyValues.Append(JSON.StringValueMark);
                    JsonKeyValues.Append(model.SerialNo.Replace(JSON.StringValueMark, "\\" + JSON.StringValueMark));
                    JsonKeyValues.Append(JSON.StringValueMark);

                    JsonPre = true;
                }
                JsonValues.Append(JSON.ArrayEnd);
                JsonKeyValues.Append(JSON.ArrayEnd);


                // The outer array holds the key array first and the name array second, stored
                // under JSON.DateArray with the flag argument false.
                var json = new QuanoTec.Util.Com.JSON().AddStringFlag(JSON.DateArray,
                    JSON.ArrayStart + JsonKeyValues + JSON.Separator + JsonValues + JSON.ArrayEnd, false);

                JSON.WriteResponseWithData(Context, true, json);
            }
            else
            {
                // Reached when no page set could be loaded.
                JSON.WriteResponseWithBuilder(Context, false, StrErr);
            }
        }

        /// <summary>
        /// 根据控件类型获取控件
        /// </summary>
        /// <param name="viewCodeType">代码生成类型</param>
        public void getAllControls(int viewCodeType)
        {
            // There is no error path here: the control list for the given code type is always
            // returned with true.
            ZmHashList controls = LoadGenData.GetAllControls(viewCodeType);

            JSON.WriteResponseWithList(Context, true, controls);
        }

        /// <summary>
        /// 更新脚本
        /// </summary>
        public void updateScript()
        {
            // Saves script changes through RemovePage alone, after the post is read and the CSS is
            // accepted.
            var StrErr = new StringBuilder();
            var model = new SysFreePage();

            if (ModelFromPostData(model, ref StrErr)
                && CssParserHelper.TryProcessCss(model.CustomStyle, StrErr))
            {
                // Unlike addData and detailData, AddRecord is not called first.
                if (BasicInstance<FreePageService>.Instance.RemovePage(CurrentSession.GetSessionKey(), model, ref StrErr))
                {
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }

            // Reached when the post, the CSS check or RemovePage fails.
            JSON.WriteResponseWithBuilder(Context, false, StrErr);
        }

        /// <summary>
        /// 自定义表单转自由页面
        /// </summary>
        public void formToFree()
        {
            // Converts posted form data into a free page through the service's hash overload of
            // AddRecord.
            var StrErr = new StringBuilder();
            var postData = HashFromPostData();

            // An empty post gives false with no message; a non-empty post is answered true with
            // whatever hash AddRecord returns, whatever StrErr holds.
            if (postData.Count > 0)
            {
                var retData = BasicInstance<FreePageService>.Instance.AddRecord(CurrentSession.GetSessionKey(), postData, ref StrErr);

                JSON.WriteResponseWithHash(Context, true, retData);
                return;
            }

            JSON.WriteResponseWithBuilder(Context, false, StrErr);

        }

        /// <summary>
        /// 页面导入
        /// </summary>
        /// <param name="id"></param>
        public void pageImport(string id)
        {
            // Imports posted content into an existing page found by id.
            var StrErr = new StringBuilder();
            var postData = HashFromPostData();

            if (postData.Count > 0)
            {
                SysFreePage freePage = null;

                var freePageArg = new SysFreePage
                {
                    SerialNo = id
                };
                // A page that cannot be fetched stops the import with its error text.
                if (!BasicInstance<FreePageService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), freePageArg, out freePage, ref StrErr))
                {
                    JSON.WriteResponseWithBuilder(Context, false, StrErr);
                    return;
                }

                // The hash from HandleRequest is returned with true, tagged with the page id under
                // FreePageNo, even if messages were added to StrErr.
                var ctrl = PageGenerator.HandleRequest(CurrentSession.GetSessionKey(), postData, freePage, ref StrErr);
                ctrl.Add(ZMFieldDefDefine.FreePageNo.CodeString, id);

                JSON.WriteResponseWithHash(Context, true, ctrl);
                return;
            }

            // Reached when nothing was posted.
            JSON.WriteResponseWithBuilder(Context, false, StrErr);


        }

        /// <summary>
        /// 更新
        /// </summary>
        public void updateData()
        {
            // Updates a page after checking the changes against the stored version.
            var StrErr = new StringBuilder();
            var model = new SysFreePage();
            if (ModelFromPostData(model, ref StrErr))
            {
                SysFreePage oldModel = null;
                // The stored record is fetched by the posted key so that SetModel can compare old
                // and new values.
                if (!BasicInstance<FreePageService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), model, out oldModel, ref StrErr))
                {
                    JSON.WriteResponseWithBuilder(Context, false, StrErr);
                    return;
                }

                // Validation runs first; UpdateRecord is skipped if any CSS or script check fails.
                if (SetModel(model, oldModel, StrErr) 
                    && BasicInstance<FreePageService>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), model, ref StrErr))
                {

                    // 修改or添加包目录【硬资源】
                    BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetSessionKey(), model, model.PackageFuns, ref StrErr);


                    // The package binding result does not affect the logged update or the true
                    // response.
                    WriteModelUpdateLog(model, AppConfig.LoggerCode);
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }
            // Reached when the post cannot be read or a validation or update step fails.
            JSON.WriteResponseWithBuilder(Context, false, StrErr);
        }

        /// <summary>
        /// 进行属性设置
        /// </summary>
        private bool SetModel(SysFreePage model, SysFreePage oldModel, StringBuilder StrErr)
        {
            // CSS is reparsed only when its text differs from the stored text (ordinal string
            // comparison), so unchanged styles are not checked again.
            if (model.CustomStyle != oldModel.CustomStyle)
            {
                if (!CssParserHelper.TryProcessCss(model.CustomStyle, StrErr))
                {
                    return false;
                }
            }
            // Each script field is passed to ParserJs with its old value, a numeric kind (1 or 2)
            // and a label for messages; checking stops at the first failure.
            if (!ScriptValidator.ParserJs(model.DataSourcePath, oldModel.DataSourcePath, 1, "权限别名", StrErr))
            {
                return false;
            }
            if (!ScriptValidator.ParserJs(model.DataSourceName, oldModel.DataSourceName, 2, "初始化脚本", StrErr))
            {
                return false;
            }
            // True only when every check passed.
            return true;
        }

        /// <summary>
        /// 进行默认值设置
        /// </summary>
        private void SetModel(SysFreePage model, StringBuilder StrErr)
        {
            // Only FreeType 0 pages with a null or empty OnLoadScript are changed: a null script
            // becomes "", and ScriptType is set to 5.
            if (model.FreeType == 0 && string.IsNullOrEmpty(model.OnLoadScript))
            {
                model.OnLoadScript = "";
                model.ScriptType = 5;
            }
        }


        /// <summary>
        /// 检查脚本
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ui"></param>
        /// <param name="page"></param>
        public void checkScript(string id, int ui, string page)
        {
            // Compiles a page's generated code and, when ui is positive, syntax-checks its first
            // label script.
            var StrErr = new StringBuilder();
            var model = new SysFreePage() { SerialNo = id };
            // An empty id gives false with no message.
            if (string.IsNullOrEmpty(id))
            {
                JSON.WriteResponseWithBuilder(Context, false, StrErr);
                return;
            }
            SysFreePage outModel = null;
            if (BasicInstance<FreePageService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), model, out outModel, ref StrErr))
            {
                // 加载控制器
                var freeControllerTemp = new SysFreeController()
                {
                    SerialNo = outModel.RouteKey
                };
                SysFreeController freeController;
                // Both the page and its controller (found by RouteKey) must load before any
                // compiling starts.
                if (!BasicInstance<FreeControllerCore>.Instance.FetchRecord(CurrentSession.GetSessionKey(), freeControllerTemp, out freeController, ref StrErr))
                {
                    JSON.WriteResponseWithBuilder(Context, false, StrErr);
                    return;
                }
                try
                {
                    // dict starts empty and is passed to CompileScriptRuntime.
                    var loaderGenData = new LoadGenData();
                    var dict = new Dictionary<string, string>();

                    // Builds the generation context for the page by name, then resolves the page
                    // generator from it by SerialNo.
                    var genController = loaderGenData.CreateContext(CurrentSession.GetSessionKey(), GenUIType.ZmCode, outModel.Name, StrErr);

                    var generator = loaderGenData.ResolvePage(CurrentSession.GetSessionKey(), genController, true, outModel.SerialNo, StrErr);

                    // 动态加载应用的类库，将生成的脚本方法进行动态替换【容错】,防止重复方法和命名导致模型异常
                    var core = LoadGenData.CompileScriptRuntime(DallaRen.LanguageType.WinCSharp, genController.LabelTexts, AppEnvironment.AppDomainPath, outModel.AppName, genController, dict);

                    // 主控对象
                    var relContextFrame = new ZmHash();
                    // Registers the compiled module's methods into relContextFrame, which becomes
                    // the response body.
                    FrameRegister.AddModuleMethods(relContextFrame, core, genController.LabelTexts);

                    // 控制指针
                    int CheckType = 0;
                    ZmHash retData = new ZmHash();
                    // With ui 0 or less, only compilation runs and the answer carries CheckType 0
                    // and an empty retData.
                    if (ui > 0)
                    {

                        // 页面的Script脚本进行编译检查
                        loaderGenData.ResetContext(CurrentSession.GetSessionKey(), genController, GenUIType.Script, StrErr);


                        // 预先加载效果处理开始
                        new CodeGenerator().GenerateTargetTree(CurrentSession.GetSessionKey(), generator, ref StrErr);
                        // 预先加载效果处理结束

                        foreach (String key in genController.LabelTexts.Keys)
                        {
                            // The loop body always ends in a break, so only the first key of
                            // LabelTexts is checked, and a parse failure leaves CheckType 0.
                            if (!ScriptValidator.ParserJs(genController.LabelTexts[key], retData, StrErr))
                            {
                                break;
                            }
                            // CheckType becomes 1 before the menu binding check, so it stays 1
                            // even when AppendMenuBindings fails.
                            CheckType = 1;
                            generator.FreePage(outModel);
                            generator.FreeController(freeController);

                            // 进行净上下文检查，排除系统候补脚本,只对自己的组件进行检查
                            if (!PageCodeGenerator.AppendMenuBindings(generator, genController, retData, MenuTargetType.FreePage, page, StrErr))
                            {
                                break;
                            }
                            break;
                        }
                    }

                    // 设置容器成功信息
                    relContextFrame.Add(AppConfig.CheckResultName, CheckType);
                    // The response is true even when a check failed; the details are in retData
                    // under CheckError.
                    relContextFrame.Add(AppConfig.CheckError, retData);

                    JSON.WriteResponseWithHash(Context, true, relContextFrame);
                    return;
                }
                catch (JsException ex) { StrErr.Append("检查出错，运行时错误！"
                    + ex.Value + "错误原因：" + ex.Message); }
                catch (System.Exception ex) { StrErr.Append("检查出错，运行时错误！" + ex.Message); }

            }
            // Reached when the page or controller fetch fails or an exception was caught; the
            // exception text is added to StrErr in the catch blocks.
            JSON.WriteResponseWithBuilder(Context, false, StrErr);
        }

    }
}
