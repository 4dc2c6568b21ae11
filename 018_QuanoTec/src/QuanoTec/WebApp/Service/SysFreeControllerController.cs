/*
 * Handles web requests for free-style document controller records. Each action reads its input
 * from posted form data or an id argument, calls a singleton service through BasicInstance with
 * the current session key, and writes a JSON success or failure reply to Context. One
 * StringBuilder per request collects error text from the service calls and becomes the body of
 * every failure reply. Adding a record first resolves its function setting and category, builds
 * flow XML, stores the record and then verifies it, while updateData parses the posted script
 * before saving. checkScript compiles a stored script to list its module methods, and getDataList
 * returns value and label arrays for a picker.
 */
using System.Collections.Generic;
using System.Text;
using System;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.GenCode;
using QuanoTec.Util.Com;
using QuanoTec.WebStart.Controllers;
using Services;
using CodeGeneration;
using DataAccess2;
using Binding;
using CommonService;

namespace QuanoTec.WebApp.Service
{
    /// <summary>
    ///自由样式单据类
    /// </summary>
    // 约定页面的访问地址
    [DesignRoute("SysFreeController/[action].aspx")]
    public class SysFreeControllerController : WebAppServiceBase
    {
        /// <summary>
        /// 自由样式单据类
        /// </summary>
        public void addData()
        {
            // Error is passed by ref to each call below, so messages accumulate and form the
            // failure reply written at the end.
            StringBuilder Error = new StringBuilder();
            var postedModel = new SysFreeController();
            // ModelFromPostData fills postedModel from the request; on false, control falls
            // through to the final failure reply with whatever text it appended to Error.
            if (ModelFromPostData(postedModel, ref Error))
            {
                //获取自动生成编号
                postedModel.SerialNo = AppEnvironment.NewGuidString();
                // The default global supplies the company, product and name codes used as the
                // first segment of the namespace path below.
                SysGlobal curGlobal = LoadGenData.LoadDefaultGlobal();
                //功能名称
                SysSetting funcSetting = new SysSetting() { SerialNo = postedModel.AppNO };
                SysSetting trueFuncSetting = null;
                // Looks up the full function setting whose SerialNo equals the posted AppNO; on
                // failure the not-exist message is added after any service text and the request
                // stops here.
                if (BasicInstance<SysSettingService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), funcSetting, out trueFuncSetting, ref Error) == false)
                {
                    Error.Append(MenuCommon.DATA_NO_EXIST);
                    JSON.WriteResponseWithBuilder(Context, false, Error);
                    return;
                }
                SysCategory SysCategory = new SysCategory() { SerialNo = postedModel.Category };
                SysCategory trueSysCategory = null;
                // The same lookup for the category, keyed by the posted Category value; both
                // records must exist before anything is stored.
                if (BasicInstance<SysCategoryService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), SysCategory, out trueSysCategory, ref Error) == false)
                {
                    Error.Append(MenuCommon.DATA_NO_EXIST);
                    JSON.WriteResponseWithBuilder(Context, false, Error);
                    return;
                }
                // Builds a nested path in three levels: the global segment, then the function's
                // effective name, then the category's resolved name, each level joined onto the
                // one before it.
                string pathName = ZmNameSpace.JoinNotEmpty(MenuCommon.ZM_SPACE_GROUP, new string[] {
                    curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name
                });
                string funcNameSpace = ZmNameSpace.JoinNotEmpty(MenuCommon.ZM_SPACE_GROUP, new string[] { pathName, trueFuncSetting.GetEffectiveName() });
                string sysNameSpace = ZmNameSpace.JoinNotEmpty(MenuCommon.ZM_SPACE_GROUP, new string[] { funcNameSpace, trueSysCategory.ResolvedName });
                string controllerName = postedModel.Name;
                // The branches choose which of the function and category names take part in the
                // link strings, depending on each IgnoreName flag; when both flags are set, no
                // branch runs.
                if (!trueFuncSetting.IgnoreName && !trueSysCategory.IgnoreName)
                {
                    string secondSelectUrl = MenuCommon.SECOND_SELECT_URL + trueFuncSetting.GetDisplayName() + MenuCommon.SECOND_PARAM_CONTROLLER + trueSysCategory.ResolvedName + MenuCommon.UI_QUERY;
                    string secondLeftUrl = ZmNameSpace.JoinNotEmpty(MenuCommon.UI_CONTROLLER, new string[] { trueFuncSetting.GetDisplayName(), trueSysCategory.ResolvedName, postedModel.Name });
                }
                else if (!trueFuncSetting.IgnoreName)
                {
                    string secondSelectUrl = MenuCommon.SECOND_SELECT_URL + trueFuncSetting.GetDisplayName() + MenuCommon.UI_QUERY;
                    string secondLeftUrl = ZmNameSpace.JoinNotEmpty(MenuCommon.UI_CONTROLLER, new string[] { trueFuncSetting.GetDisplayName(), postedModel.Name });
                }
                else if (!trueSysCategory.IgnoreName)
                {
                    string secondSelectUrl = MenuCommon.SECOND_SELECT_URL + trueSysCategory.ResolvedName + MenuCommon.UI_QUERY;
                    string secondLeftUrl = ZmNameSpace.JoinNotEmpty(MenuCommon.UI_CONTROLLER, new string[] { trueSysCategory.ResolvedName, postedModel.Name });
                }
                // Flow XML built from the current global configuration is stored as ControllerKey
                // before the record is added.
                FlowModelBuilder flowBuilder = new FlowModelBuilder();
                string codeBack = SystemMenuTemp.TypeDef_Template;
                codeBack = flowBuilder.BuildFlowXml(AppEnvironment.CurGlobal);
                postedModel.ControllerKey = codeBack;
                // Verification runs only after AddRecord succeeds; success replies with the new
                // SerialNo under the key SNO, and any false result falls through to the failure
                // reply.
                if (BasicInstance<FreeControllerCore>.Instance.AddRecord(CurrentSession.GetSessionKey(), postedModel, ref Error))
                {
                    postedModel.ControllerKey = codeBack;
                    if (BasicInstance<FreeControllerCore>.Instance.VerifyController(CurrentSession.GetSessionKey(), postedModel, ref Error))
                    {
                        JSON.WriteResponseWithData(Context, true, new QuanoTec.Util.Com.JSON().AddString("SNO", postedModel.SerialNo));
                        return;
                    }
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, Error);
        }
        /// <summary>
        /// Saves the posted controller as a copy; the flag is true only when the MODE_KEY query
        /// value equals CommonCopyMode.MODE_UPDATE_COPY, so a missing or different value passes
        /// false.
        /// </summary>
        public void copyData()
        {
            StringBuilder Error = new StringBuilder();
            var postedModel = new SysFreeController();
            string copyMode = Context.Request.QueryString(MenuCommon.MODE_KEY);
            if (ModelFromPostData(postedModel, ref Error))
            {
                SysFreeController dataModel = null;
                if (BasicInstance<FreeControllerCore>.Instance.SaveController(CurrentSession.GetSessionKey(), postedModel, copyMode == CommonCopyMode.MODE_UPDATE_COPY, out dataModel, ref Error))
                {
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                    return;
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, Error);
        }
        /// <summary>
        /// 自由样式单据删除
        /// </summary>
        /// <param name="id"></param>
        public void deleteData(string id)
        {
            StringBuilder Error = new StringBuilder();
            SysFreeController deleteModel = new SysFreeController() { SerialNo = id };
            // A null or empty id skips RemoveRecord through short-circuit evaluation and yields a
            // failure reply whose Error is still empty.
            if ((string.IsNullOrEmpty(id) == false) && BasicInstance<FreeControllerCore>.Instance.RemoveRecord(CurrentSession.GetSessionKey(), deleteModel, ref Error))
            {
                QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                return;
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, Error);
        }
        /// <summary>
        /// 自由样式单据获取
        /// </summary>
        /// <param name="id"></param>
        public void getData(string id)
        {
            StringBuilder Error = new StringBuilder();
           var queryModel = new SysFreeController() { SerialNo = id };
            // As in deleteData, a missing id produces a failure reply with no message.
            if ((string.IsNullOrEmpty(id) == false))
            {
                SysFreeController trueModel = null;
                if (BasicInstance<FreeControllerCore>.Instance.FetchRecord(CurrentSession.GetSessionKey(), queryModel, out trueModel, ref Error))
                {
                    // The fetched model writes its fields into a ZmHash, which is sent as the
                    // reply data.
                    ZmHash hash = new ZmHash();
                    trueModel.WriteData(hash);
                    QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, hash);
                    return;
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, Error);
        }
        /// <summary>
        /// 自由样式单据检查脚本
        /// </summary>
        /// <param name="id"></param>
        public void checkScript(string id)
        {
            StringBuilder Error = new StringBuilder();
            var queryModel = new SysFreeController() { SerialNo = id };
            if ((string.IsNullOrEmpty(id) == false))
            {
                SysFreeController trueModel = null;
                if (BasicInstance<FreeControllerCore>.Instance.FetchRecord(CurrentSession.GetSessionKey(), queryModel, out trueModel, ref Error))
                {
                    LoadGenData loadGen = new LoadGenData();
                    Dictionary<string, string> formula = new Dictionary<string, string>();
                    try
                    {
                        ZmHash result = new ZmHash();
                        // A null or empty ControllerKey counts as length zero, so the compile path
                        // runs only when a script is stored; otherwise the reply lists every
                        // registered class method instead.
                        if ((trueModel.ControllerKey?.Length ?? 0) > 0)
                        {
                            // Gathers generated code for this free page by category, serial number
                            // and name; the result is then compiled together with the namespace
                            // data cached in the current HTTP context and the formula dictionary.
                            var customGen = loadGen.LoadByType(CurrentSession.GetSessionKey(), false, LoadGenDataType.FreePage, GenUIType.ZmCode, MenuTargetType.FreePage, trueModel.Category, trueModel.SerialNo, trueModel.Name, SystemMenuTemp.TypeDef_Template, Error);
                            // The 'as' cast leaves customerCode null if the context item is
                            // missing or of another type.
                            SystemDataCache customerCode = HttpContextStatic.GetCurrentItem(Core2.ResourceKeys.NameSpaceContextKey()) as SystemDataCache;
                            var context = LoadGenData.CompileScriptRuntime(DallaRen.LanguageType.WinCSharp, customGen, AppEnvironment.AppDomainPath, trueModel.AppName, customerCode, formula);
                            // Fills result with the module methods found in the compiled context
                            // and generated code.
                            FrameRegister.AddModuleMethods(result, context, customGen);
                        }
                        else
                        {
                            var allClassMethod = FrameRegister.GetAllClassMethodList();
                            result.Set("ClassMethodList", allClassMethod);
                        }
                        JSON.WriteResponseWithHash(Context, true, result);
                    }
                    catch (DallaRen.Native.JsException ex)
                    {
                        // Script exceptions are caught first so their Value can be reported along
                        // with the message; any other exception falls to the general handler
                        // below.
                        Error.Append("错误类型:" + ex.Value + ",解析错误:" + ex.Message);
                        QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, Error);
                    }
                    catch (Exception ex)
                    {
                        Error.Append("解析错误:" + ex.Message);
                        QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, Error);
                    }
                    // The success path and both catch blocks have already written a reply, so the
                    // method returns here rather than reaching the final failure write.
                    return;
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, Error);
        }
        /// <summary>
        /// 返回自由样式单据数据信息列表
        /// </summary>
        public void getDataList()
        {
            List<SysFreeController> showList;
            StringBuilder Error = new StringBuilder();
            // On success, showList holds the records used to build two parallel JSON arrays, one
            // of serial numbers and one of display labels.
            if (BasicInstance<FreeControllerCore>.Instance.AddRecord(CurrentSession.GetSessionKey(), out showList, ref Error))
            {
                var optionDividers = new StringBuilder();
                var optionValues = new StringBuilder();
                optionDividers.Append("[");
                optionValues.Append("[");
                // The flag starts false and is set after the first item, so commas are written
                // only between items.
                bool firstData = false;
                foreach (var dataModel in showList)
                {
                    if (firstData)
                    {
                        optionDividers.Append(",");
                        optionValues.Append(",");
                    }
                    // The label is Name, with Alias in parentheses when present; for Name Order
                    // and Alias PO the label becomes Order(PO).
                    var midDisplay = dataModel.Name;
                    if (string.IsNullOrEmpty(dataModel.Alias) == false)
                    {
                        midDisplay = midDisplay + "(" + dataModel.Alias + ")";
                    }
                    optionDividers.Append("\"");
                    // Only double quotes are escaped, and each label and value is wrapped in
                    // quotes by hand.
                    optionDividers.Append(midDisplay.Replace("\"", "\\\""));
                    optionDividers.Append("\"");
                    optionValues.Append("\"");
                    optionValues.Append(dataModel.SerialNo.Replace("\"", "\\\""));
                    optionValues.Append("\"");
                    firstData = true;
                }
                optionDividers.Append("]");
                optionValues.Append("]");
                // Values come first: two records give [["a","b"],["A","B"]], and an empty list
                // gives [[],[]].
                var resultJson = "[" + optionValues + "," + optionDividers + "]";
                // The assembled array text is stored under MenuCommon.INFO_KEY in the reply body.
                var sendBody = new QuanoTec.Util.Com.JSON().AddStringFlag(MenuCommon.INFO_KEY, resultJson, false);
                JSON.WriteResponseWithData(Context, true, sendBody);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, Error);
        }
        /// <summary>
        /// 自由样式单
        /// </summary>
        public void updateScript()
        {
            StringBuilder Error = new StringBuilder();
            var postedModel = new SysFreeController();
            // Both steps must pass; && stops before verification when the posted data cannot be
            // read into the model.
            if (ModelFromPostData(postedModel, ref Error) && 
                BasicInstance<FreeControllerCore>.Instance.VerifyController(CurrentSession.GetSessionKey(), postedModel, ref Error))
            {
                JSON.WriteResponse(Context, true);
                return;
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, Error);
        }
        /// <summary>
        /// 自由样式单
        /// </summary>
        public void updateData()
        {
            StringBuilder Error = new StringBuilder();
            var postedModel = new SysFreeController();
            if (ModelFromPostData(postedModel, ref Error))
            {
                var codeBack = postedModel.ControllerKey;
                var classFullName = postedModel.Name;
                // The posted script in ControllerKey is parsed against the posted Name before
                // UpdateRecord runs, so a script that fails parsing is never passed on for saving;
                // Error is handed over so the parser can append its messages.
                if (Storage.ScriptValidator.ParserJs(codeBack, classFullName, 1, SystemMenuTemp.TypeDef_Template, Error))
                {
                    if (BasicInstance<FreeControllerCore>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), postedModel, ref Error))
                    {
                        QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                        return;
                    }
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, Error);
        }
    }
}
