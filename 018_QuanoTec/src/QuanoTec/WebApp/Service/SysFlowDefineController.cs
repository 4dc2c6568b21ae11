/*
 * Handles the web requests of a flow-definition editor. It adds, deletes, fetches and updates
 * SysFlowDefine records through FlowDefineCore, turns designer models posted as JSON (HTTP steps,
 * if conditions, database queries, whole flow catalogs) into script text, validates or compiles
 * that script, and loads lookup lists that depend on a database connection. Each handler collects
 * errors in a StringBuilder and ends by writing a single JSON response to Context: success with a
 * hash or list, or failure with the collected text. Most script-generating handlers follow the
 * same order. They choose the language, build a namespace from CurGlobal, seed a LanguageWriter
 * with the posted imports, let a model emit into it, and return the writer text together with its
 * rebuilt using block. Several SysFlowDefine fields are reused as carriers: CreatedTime2 holds the
 * designer model JSON, Remark3 holds script, and ModifiedTime holds the using block.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using QuanoTec.Sys;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.db;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Sys.Core;
using System.Data;
using DallaRen;
using DallaRen.Native;
using QuanoTec.Sys.Formula;
using CodeGeneration;
using ActionModels;
using System.Net.Http;
using System.Text.Json;
using App.Caching;
using App.Export;
using AndroidWriting;
using Binding;
using Core;
using Core2;
using DataAccess2;
using Nodes;
using Services;
using Storage;


namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// None of the public void methods below returns a value. Each one writes its outcome into the
    /// HTTP response through the JSON helpers, so a caller only ever sees the response body.
    /// </summary>
    [DesignRoute("SysFlowDefine/[action].aspx")]
    /// <summary>
    /// 流程定义操作服务接口类
    /// </summary>
    public class SysFlowDefineController : WebAppServiceBase
    {
        /// <summary>
        /// 添加数据请求
        /// </summary>
        public void addData()
        {
            // This errMsg is filled by either the post-data binding or AddRecord, and it is sent
            // back only if one of them fails.
            StringBuilder errMsg = new StringBuilder();

            SysFlowDefine modelGet = new SysFlowDefine();

            if (ModelFromPostData(modelGet, ref errMsg))
            {
                // A fresh GUID string overwrites any SerialNo that came with the post, so the
                // server always picks the key. The key is handed back to the client in the success
                // payload.
                modelGet.SerialNo = AppEnvironment.NewGuidString();               
                bool result = BasicInstance<FlowDefineCore>.Instance.AddRecord(CurrentSession.GetSessionKey(), modelGet, ref errMsg);
                if (result)
                {
                    // The payload holds only the new key, under ResourceKeys.Add(). The client
                    // needs it for later getData or updateData calls.
                    JSON.WriteResponseWithData(Context, true, new JSON().AddString(ResourceKeys.Add(), modelGet.SerialNo));
                    return;
                }
            }                      
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// 删除数据请求
        /// </summary>
        /// <param name="id">主键，多个主键用英文逗号","隔开</param>
        public void deleteData(string id)
        {
            StringBuilder errMsg = new StringBuilder();

            SysFlowDefine modelGet = new SysFlowDefine();
            // The whole id string, commas included, goes into SerialNo unchanged. Splitting it
            // into several keys is left to RemoveRecord.
            modelGet.SerialNo = id;

            // The && short-circuits on an empty id, so RemoveRecord is never called. The request
            // then fails with an empty errMsg.
            if (!string.IsNullOrEmpty(id) && BasicInstance<FlowDefineCore>.Instance.RemoveRecord(CurrentSession.GetSessionKey(), modelGet, ref errMsg))
            {
                JSON.WriteResponse(Context, true);
                return;
            }            
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// 取得数据请求
        /// </summary>
        /// <param name="id">主键，多个主键用英文逗号","隔开</param>
        public void getData(string id)
        {
            StringBuilder errMsg = new StringBuilder();

            SysFlowDefine modelGet = new SysFlowDefine();
            modelGet.SerialNo = id;

            // An empty id skips the lookup and leads to a failure response with no message.
            if (!string.IsNullOrEmpty(id))
            {
                SysFlowDefine flowDefine;
                if (BasicInstance<FlowDefineCore>.Instance.FetchRecord(CurrentSession.GetSessionKey(), modelGet, out flowDefine, ref errMsg))
                {
                    // The response is built from the record's own fields plus a nested hash,
                    // stored under LocalNames, that holds display names of the linked table and
                    // connection.
                    ZmHash hash = new ZmHash();
                    flowDefine.WriteData(hash);

                    ZmHash connHash = new ZmHash();
                    // Errors written here by GetLocalNames go into errMsg but do not turn the
                    // response into a failure. Names that could not be resolved are simply missing
                    // from connHash.
                    GetLocalNames(connHash, flowDefine, errMsg);
                    hash.Set(ResourceKeys.LocalNames(), connHash);

                    JSON.WriteResponseWithHash(Context, true, hash);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// Looks up display names for two references held by the flow. PrintRule is used as the
        /// SerialNo of a SysSetTable, and Department as the SerialNo of a SysSetting. The two
        /// lookups are independent, so one can fill connHash while the other fails.
        /// </summary>
        private void GetLocalNames(ZmHash connHash, SysFlowDefine flowDefine, StringBuilder errMsg)
        {
            SysSetTable tableGet;
            if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), new SysSetTable { SerialNo = flowDefine.PrintRule }, out tableGet, ref errMsg))
            {
                connHash.Add(ResourceKeys.TableName(), tableGet.Name);
            }
            SysSetting dbSet;
            if (BasicInstance<SysSettingService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), new SysSetting() { SerialNo = flowDefine.Department }, out dbSet, ref errMsg))
            {
                SysSetTable actionTable, execTable, flowActionTable;
                // ResolveColumnTables derives the action, execution and flow-action tables from
                // the connection setting. Their Name values are read directly on the next lines.
                LoadGenData.ResolveColumnTables(CurrentSession.GetSessionKey(), dbSet, out actionTable, out execTable, out flowActionTable, errMsg);
                connHash.Add(ResourceKeys.ActionTableName(), actionTable.Name);
                connHash.Add(ResourceKeys.ExecTableName(), execTable.Name);
                connHash.Add(ResourceKeys.FlowTableName(), flowActionTable.Name);
                // The connection's own name is added last, next to the three table names taken
                // from it.
                connHash.Add(ResourceKeys.DbName(), dbSet.Name);
            }
        }

        /// <summary>
        /// 更新数据请求
        /// </summary>
        public void updateData()
        {
            StringBuilder errMsg = new StringBuilder();

            SysFlowDefine modelGet = new SysFlowDefine();

            // The && chain runs in order and stops at the first false: bind the post, parse the
            // script in Remark3 under the flow's Name with result type 1 and root
            // FlowAggregateRoot, then update. A script that does not parse therefore blocks the
            // save, and the parser's message goes back in errMsg.
            if (ModelFromPostData(modelGet, ref errMsg) && ScriptValidator.ParserJs(modelGet.Remark3, modelGet.Name, 1, ResourceKeys.FlowAggregateRoot(), errMsg)
                && BasicInstance<FlowDefineCore>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), modelGet, ref errMsg))
            {
                JSON.WriteResponse(Context, true);
                return;
            }
            
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// 取得所有的按钮动作请求，用于代码生成器
        /// </summary>
        public void getAllFunKeys()
        {
            // Only rows whose IsSys column is greater than zero are kept. For example, rows with
            // IsSys 1, 0 and 2 give a list of two entries.
            DataTable funDefine = LoadGenData.SelectDatabaseTables();
            ZmHashList list = new ZmHashList();
            foreach (DataRow row in funDefine.Rows)
            {
                int isSys = DbUtil.GetRowIntValue(row, ResourceKeys.IsSys());
                if (isSys > 0)
                {
                    ZmHash funHash = LoadGenData.BuildRowSettings(row);
                    list.Add(funHash);
                }                
            }

            // The response reports success even when no row qualifies; the list under FunHashList
            // is then empty.
            ZmHash result = new ZmHash();
            result.Add(ResourceKeys.FunHashList(), list);

            JSON.WriteResponseWithHash(Context, true, result);
        }

        /// <summary>
        /// 发送调试请求
        /// </summary>
        /// <param name="scriptType">脚本语言</param>
        public void debugHttpAction(string scriptType)
        {
            StringBuilder errMsg = new StringBuilder();

            // The raw request body is read as text instead of being bound to a model.
            string postText = GetPostString(Request);
           
            if (!string.IsNullOrEmpty(postText))
            {
                // The body is deserialized as an HttpRequestStep, and its request is sent from the
                // server. WriteFields then copies the step's fields, including whatever
                // SendRequest set on it, into the response.
                HttpRequestStep httpModel = ScriptCodeGen.CreateFromJson<HttpRequestStep>(postText);
                httpModel.SendRequest();
                ZmHash resultHash = new ZmHash();
                httpModel.WriteFields(resultHash);
                JSON.WriteResponseWithHash(Context, true, resultHash);
                return;
            }
            // Reached only when the body is empty; errMsg is still empty at this point.
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// 将HTTP发送Action及Source参数转换成脚本请求
        /// </summary>
        /// <param name="scriptType">脚本语言类型</param>
        /// <param name="methodType">方法名称</param>
        public void toHttpScriptData(string scriptType, string methodType)
        {
            StringBuilder errMsg = new StringBuilder();
            SysSetConnector modelGet = new SysSetConnector();

            if (ModelFromPostData(modelGet, ref errMsg))
            {
                // Extension carries the designer's JSON in, and the same field carries the
                // generated script out at the end.
                string cusVar = modelGet.Extension;
                if (!string.IsNullOrEmpty(cusVar))
                {
                    // Any scriptType other than the JavaScript marker falls back to ZmScript.
                    LanguageType languageType = LanguageType.ZmScript;
                    if (scriptType == ResourceKeys.JavaScriptType())
                    {
                        languageType = LanguageType.JavaScript;
                    }
                    SysGlobal global = AppEnvironment.CurGlobal;
                    // The namespace segments go in this order: company code, product code, global
                    // name. The same order is used in every generator in this class.
                    ZmNameSpace nameSpace = new ZmNameSpace();
                    nameSpace.segments.Add(global.CompanyCode);
                    nameSpace.segments.Add(global.ProductCode);
                    nameSpace.segments.Add(global.Name);
                    ///初始化写类
                    LanguageWriter writer = new LanguageWriter(languageType);

                    WriteOptions startCom = new WriteOptions(writer);
                    startCom.SetSysGlobal(global);
                    startCom.SetNameSpace(nameSpace);
                    // The Extra entries pass request data into generation: a load flag of 1, the
                    // connector's extra info as FileDir, and its Title as the execution action
                    // table.
                    startCom.Extra.Add(ResourceKeys.DoLoadSqlRunQuery(), 1);
                    startCom.Extra.Add(ResourceKeys.FileDir(), modelGet.GetExtraInfo());
                    startCom.Extra.Add(ResourceKeys.ExecutionActionTable(), modelGet.Title);

                    // The posted Address is parsed before any code is emitted, so the imports
                    // already in the script are known to the writer. BuildUsingBlock later writes
                    // the resulting block back into Address.
                    writer.ParseImports(modelGet.Address);

                    // When methodType matches SendMethod, the JSON is treated as a whole
                    // PageScript. Otherwise it is treated as a single HttpRequestStep node whose
                    // body is emitted without wrapping.
                    if (methodType == ResourceKeys.SendMethod())
                    {
                        PageScript model = ScriptCodeGen.CreateFromJson<PageScript>(cusVar);
                        model.ShowNotice = true;
                        model.GenerateCode(writer, null, startCom);
                        modelGet.Extension = writer.ToString();
                    }
                    else
                    {
                        HttpRequestStep model = ScriptCodeGen.CreateNodeFromJson<HttpRequestStep>(cusVar);
                        model.SkipWrap = true;
                        model.GenerateBody(writer, null, startCom);
                        modelGet.Extension = writer.ToString();
                    }
                    modelGet.Address = writer.BuildUsingBlock();

                    ZmHash hash = new ZmHash();
                    // The response echoes the posted connector with Extension and Address
                    // replaced, so any other fields return as they were sent.
                    modelGet.WriteData(hash);                    
                    JSON.WriteResponseWithHash(Context, true, hash);

                    return;
                }
            }           
            // Reached when binding fails or Extension is empty; in the empty case errMsg is
            // usually blank.
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// 将If条件转换成脚本请求
        /// </summary>
        /// <param name="scriptType">脚本语言类型</param>
        /// <param name="editType">当前输入是模型还是脚本，0模型,1脚本</param>
        public void toIfConditionScriptData(string scriptType, string editType)
        {
            StringBuilder errMsg = new StringBuilder();

            SysSetConnector modelGet = new SysSetConnector();

            if (ModelFromPostData(modelGet, ref errMsg))
            {
                string cusVar = modelGet.Extension;
                if (!string.IsNullOrEmpty(cusVar))
                {
                    LanguageType languageType = LanguageType.ZmScript;
                    if (scriptType == ResourceKeys.JavaScriptType())
                    {
                        languageType = LanguageType.JavaScript;
                    }

                    SysGlobal global = AppEnvironment.CurGlobal;
                    ZmNameSpace nameSpace = new ZmNameSpace();
                    nameSpace.segments.Add(global.CompanyCode);
                    nameSpace.segments.Add(global.ProductCode);
                    nameSpace.segments.Add(global.Name);
                    //初始化写类
                    LanguageWriter writer = new LanguageWriter(languageType);
                    //设置指定方法写入类
                    WriteOptions startCom = new WriteOptions(writer);
                    startCom.SetSysGlobal(global);
                    startCom.SetNameSpace(nameSpace);
                    writer.ParseImports(modelGet.Address);//写入现有代码

                    // The Extension JSON is read as a StatementGroup. It is marked inline before
                    // Emit, so the condition is written as a fragment. Unlike toHttpScriptData, no
                    // Extra entries are set for it.
                    StatementGroup model = ScriptCodeGen.CreateFromJson<StatementGroup>(cusVar);

                    model.IsInline(true);

                    model.Emit(writer, null, startCom);

                    // The emitted text replaces the posted JSON in Extension, and the rebuilt
                    // imports replace Address, in the same shape as the HTTP converter.
                    modelGet.Extension = writer.ToString();

                    modelGet.Address = writer.BuildUsingBlock();

                    ZmHash hash = new ZmHash();
                    modelGet.WriteData(hash);
                    JSON.WriteResponseWithHash(Context, true, hash);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// 将操作数据库转换成脚本请求
        /// </summary>
        /// <param name="stype">sql语句类型，0：插入，1更新，2删除，3简单查询，4公式查询</param>
        /// <param name="varsqlname">变量名称</param>
        /// <param name="vardbname">数据连接对象名称</param>
        public void toDbSelectScriptData(string stype, string varsqlname, string vardbname)
        {
            StringBuilder errMsg = new StringBuilder();

            // The posted body is read as a loose hash, not as a model.
            ZmHash modelJson = HashFromPostData();

            if (modelJson.Count > 0)
            {
                // All generation is delegated to RunQueryWriter. The doc comment's stype codes (0
                // insert through 4 formula query) and the two variable names are passed through
                // unchanged. The returned message is sent as a success even if it carries an error
                // inside.
                ZmReturnMsg returnMsg = SelectQueryWriter.RunQueryWriter(stype, varsqlname, vardbname, modelJson, errMsg, null);
                JSON.WriteResponseWithHash(Context, true, returnMsg);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// 将SQL生成器数据请求转换成脚本请求
        /// </summary>
        /// <param name="editType">json数据</param>
        public void toDbSqlModelScriptData(string editType)
        {
            StringBuilder errMsg = new StringBuilder();

            // Unlike the other converters, this one always uses ZmScript; no script type is read.
            ZmHash modelJson = HashFromPostData();

            if (modelJson.Count > 0)
            {
                LanguageType languageType = LanguageType.ZmScript;
                SysGlobal global = AppEnvironment.CurGlobal;
                ZmNameSpace nameSpace = new ZmNameSpace();
                nameSpace.segments.Add(global.CompanyCode);
                nameSpace.segments.Add(global.ProductCode);
                nameSpace.segments.Add(global.Name);
                ///初始化写类
                LanguageWriter writer = new LanguageWriter(languageType);
                ///设置指定方法写入类
                WriteOptions startCom = new WriteOptions(writer);
                startCom.SetSysGlobal(global);
                startCom.SetNameSpace(nameSpace);

                //写入现有代码
                SysSetConnector modelGet = new SysSetConnector();
                writer.ParseImports(modelGet.Address);

                SelectNode editDbData=new SelectNode();
                // The select tree is loaded from the same posted hash, which also supplies the
                // variable names read next.
                editDbData.OnLoad(modelJson);

                string varName = modelJson.GetStringValue(ResourceKeys.VarName());

                string varDbName = modelJson.GetStringValue(ResourceKeys.VarDbName());

                // Code is generated only when the tree has children. With no children the response
                // still reports success and carries the writer's current text.
                if (editDbData.Children != null && editDbData.Children.Count > 0)
                {
                    editDbData.GenerateLoop(writer, null, startCom, varName, varDbName);
                }

                modelGet.Extension = writer.ToString();
                modelGet.Address = writer.BuildUsingBlock();

                ZmHash hash = new ZmHash();
                modelGet.WriteData(hash);
                JSON.WriteResponseWithHash(Context, true, hash);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }


        /// <summary>
        /// 刷新编辑页面里的数据库定义请求
        /// </summary>
        /// <param name="id">模块ID</param>
        /// <param name="scriptType">脚本类型</param>
        public void doRefreshDataSchema(string id, string scriptType)
        {            
            StringBuilder errMsg = new StringBuilder();

            SysFlowDefine flowDefine = new SysFlowDefine();

            if (ModelFromPostData(flowDefine, ref errMsg))
            {
                // CreatedTime2 carries the flow's designer model JSON in this request.
                string cusVar = flowDefine.CreatedTime2;

                if (!string.IsNullOrEmpty(cusVar))
                {
                    ItemCatalog iDataSchema = ScriptCodeGen.ParseModel(cusVar);
                    LanguageType languageType = LanguageType.ZmScript;
                    if (scriptType == ResourceKeys.JavaScriptType())
                    {
                        languageType = LanguageType.JavaScript;
                    }

                    SysGlobal global = AppEnvironment.CurGlobal;
                    ZmNameSpace nameSpace = new ZmNameSpace();
                    nameSpace.segments.Add(global.CompanyCode);
                    nameSpace.segments.Add(global.ProductCode);
                    nameSpace.segments.Add(global.Name);

                    LanguageWriter writer = new LanguageWriter(languageType);
                    // A JsonHashWriter is used here instead of WriteOptions, because its JSON and
                    // hash-list output are read back after binding.
                    JsonHashWriter initCom = new JsonHashWriter(writer);
                    initCom.SetSysGlobal(global);
                    initCom.SetNameSpace(nameSpace);

                    // The catalog entry whose key equals the posted SerialNo is bound against the
                    // whole catalog.
                    iDataSchema.FindEntry(flowDefine.SerialNo).Bind(iDataSchema, initCom);

                    // Three outputs come from the one bind. The definition JSON goes to the extra
                    // text, the hash-list JSON to Remark3, and the using block to ModifiedTime.
                    string defineCode = initCom.GetJson();
                    flowDefine.Remark3 = initCom.GetHashListJson();
                    flowDefine.ModifiedTime = writer.BuildUsingBlock();

                    flowDefine.SetExtraText2(defineCode);

                    ZmHash hash = new ZmHash();
                    flowDefine.WriteData(hash);
                    JSON.WriteResponseWithHash(Context, true, hash);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// 取得单组数据请求
        /// </summary>
        /// <param name="scriptType">脚本语言</param>
        public void loadAllVariableByCusType(string scriptType)
        {
            StringBuilder errMsg = new StringBuilder();

            // The body is read as a list of hashes, each naming a source type and a source id.
            ZmHashList relDatas = HashListFromPostData();

            // A null or empty list skips the loop and leads to a failure with no message.
            if (relDatas != null && relDatas.Count > 0)
            {
                foreach(ZmHash customHash in relDatas)
                {
                    string custype= customHash.GetStringValue(ResourceKeys.CustomType());
                    string typeId = customHash.GetStringValue(ResourceKeys.CustomTypeId());
                    ZmHash hashResult;
                    // The first lookup that fails aborts the whole request with a failure, and
                    // results already built for earlier entries are dropped. For example, if the
                    // second of three entries fails, the third is never looked up.
                    if(!BasicInstance<FlowDefineCore>.Instance.BuildFieldHash(CurrentSession.GetSessionKey(), custype, typeId, out hashResult, ref errMsg))
                    {
                        JSON.WriteResponseWithBuilder(Context, false, errMsg);
                        return;
                    }
                    // Each result is written back into the posted hash under VarInfoData, so the
                    // response is the client's own list enriched in place.
                    customHash[ResourceKeys.VarInfoData()] = hashResult;  
                }
                JSON.WriteResponseWithList(Context, true, relDatas);
                return;
            }

            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// 加载单一变量的值
        /// </summary>
        /// <param name="id"></param>
        /// <param name="custype">来源类型</param>
        /// <param name="typeId">来源ID</param>
        public void loadSingleVariableByCusType(string id, string custype, string typeId)
        {
            StringBuilder errMsg = new StringBuilder();

            ZmHash hashResult;
            // This is the same lookup as the list version, for one source type and id pair.
            if (!BasicInstance<FlowDefineCore>.Instance.BuildFieldHash(CurrentSession.GetSessionKey(), custype, typeId, out hashResult, ref errMsg))
            {
                JSON.WriteResponseWithBuilder(Context, false, errMsg);
                return;
            }

            ZmHash result = new ZmHash();
            // id plays no part in the lookup; it is only echoed so the client can match the answer
            // to its request.
            result[ResourceKeys.Id()] = id;
            result[ResourceKeys.CustomType()] = custype;
            result[ResourceKeys.CustomTypeId()] = typeId;
            result[ResourceKeys.VarInfoData()] = hashResult;

            JSON.WriteResponseWithHash(Context, true, result);
        }

        /// <summary>
        /// 从当前代码中获取数据类型
        /// </summary>
        public void scriptGetSetDatas()
        {
            StringBuilder errMsg = new StringBuilder();
            
            SysFlowDefine flowDefine = new SysFlowDefine();

            if (ModelFromPostData(flowDefine, ref errMsg))
            {
                // CreatedTime2 holds the current script text, which BuildHashFromText turns into
                // the data-type hash returned as it is.
                string cusVar = flowDefine.CreatedTime2;

                if (!string.IsNullOrEmpty(cusVar))
                {
                    ZmHash hash = ScriptCodeGen.BuildHashFromText(cusVar);             
                   
                    JSON.WriteResponseWithHash(Context, true, hash);
                    return;
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }
        
        /// <summary>
        /// 编译代码请求
        /// </summary>
        /// <param name="scriptType">脚本语言类型</param>
        public void compileScriptCheck(string scriptType)
        {
            StringBuilder errMsg = new StringBuilder();

            ZmHash modelJson = HashFromPostData();
            // An empty or missing hash skips the check and leads to a failure with no message.
            if (!ZmHash.IsNullOrEmpty(modelJson))
            {
                string codeCss = modelJson.GetStringValue(ResourceKeys.MethodContent());

                string name = modelJson.GetStringValue(ResourceKeys.QName());

                int resultType = modelJson.GetIntValue(ResourceKeys.ReturnDataType());

                string dbName = modelJson.GetStringValue(ResourceKeys.SourceName());

                // The bool returned by CheckScript is ignored here. The check outcome travels
                // inside modelJson under CheckResult and ErrorStr, and the response itself always
                // reports success.
                CheckScript(modelJson, scriptType, codeCss, name, resultType, dbName, errMsg);

                JSON.WriteResponseWithHash(Context, true, modelJson);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// Validates script text and records the outcome in resultHash. An empty dbName falls back
        /// to the default connection name. JavaScript is parsed without a name, and any other type
        /// is parsed with a name that defaults to SelectType.
        /// </summary>
        private bool CheckScript(ZmHash resultHash, string scriptType, string codeCss, string name, int resultType, string dbName, StringBuilder result)
        {
            bool success = false;

            if (string.IsNullOrEmpty(dbName))
            {
                dbName = ResourceKeys.DefaultConName();
            }
            if (scriptType == ResourceKeys.JavaScriptType())
            {
                success = ScriptValidator.ParserJs(codeCss, resultType, dbName, result);
            }
            else
            {
                if (string.IsNullOrEmpty(name))
                {
                    name = ResourceKeys.SelectType();//因为它更接近查询数据库的操作，所以不传name时将它处理成公式查询
                }
                success = ScriptValidator.ParserJs(codeCss, name, resultType, dbName, result);
            }

            // ErrorStr takes the whole text of the builder, so messages already in it before the
            // call are included too.
            resultHash.SetValue(ResourceKeys.CheckResult(), success);
            resultHash.SetValue(ResourceKeys.ErrorStr(), result.ToString());

            return success;
        }

        /// <summary>
        /// 从当前代码中生成脚本
        /// </summary>
        public void toScriptData(string scriptType)
        {
            StringBuilder errMsg = new StringBuilder();

            ZmHash modelJson = HashFromPostData();

            if (!ZmHash.IsNullOrEmpty(modelJson))
            {
                ///读取代码
                string cusVar = modelJson.GetStringValue(ResourceKeys.ProcessContent());

                if (!string.IsNullOrEmpty(cusVar))
                {
                    ItemCatalog iScriptData = ScriptCodeGen.ParseModel(cusVar);

                    LanguageType languageType = LanguageType.ZmScript;
                    if (scriptType == ResourceKeys.JavaScriptType())
                    {
                        languageType = LanguageType.JavaScript;
                    }

                    SysGlobal global = AppEnvironment.CurGlobal;
                    ZmNameSpace nameSpace = new ZmNameSpace();
                    nameSpace.segments.Add(global.CompanyCode);
                    nameSpace.segments.Add(global.ProductCode);
                    nameSpace.segments.Add(global.Name);

                    LanguageWriter writer = new LanguageWriter(languageType);
                    WriteOptions initCom = new WriteOptions(writer);
                    initCom.SetSysGlobal(global);
                    initCom.SetNameSpace(nameSpace);

                    // WriteCode returns the generated script. The writer then supplies the using
                    // block, and the options object supplies the list of referenced variables.
                    string css = ScriptCodeGen.WriteCode(iScriptData, writer, initCom);
                    modelJson.SetValue(ResourceKeys.MethodContent(), css);
                    modelJson.SetValue(ResourceKeys.ProcessRemark(), writer.BuildUsingBlock());
                    modelJson.SetValue(ResourceKeys.CustomVariables(), initCom.GetReferencesText());
                    string dbName = modelJson.GetStringValue(ResourceKeys.SourceName());

                    // The generated script is validated at once under FlowAggregateRoot with
                    // result type 2. The outcome is placed into modelJson, and the response still
                    // reports success.
                    CheckScript(modelJson, scriptType, css, ResourceKeys.FlowAggregateRoot(), 2, dbName, errMsg);

                    JSON.WriteResponseWithHash(Context, true, modelJson);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// 从当前代码升级脚本请求
        /// </summary>
        public void upgradeScriptData(string scriptType)
        {
            StringBuilder errMsg = new StringBuilder();

            SysFlowDefine modelJson = new SysFlowDefine();

            // If binding fails, errMsg is filled but ignored, because this method reports success
            // on every path.
            if (ModelFromPostData(modelJson, ref errMsg))
            {
                string cusVar = modelJson.CreatedTime2;

                if (!string.IsNullOrEmpty(cusVar))
                {
                    // The stored flow definition is parsed with FlowScriptBuilder and serialized
                    // again into CreatedTime2, so an older stored layout comes back in the form
                    // ToJson writes.
                    App.Export.FlowScriptBuilder upgradeTime = new App.Export.FlowScriptBuilder();
                    ItemCatalog scriptData = upgradeTime.ParseFlowDefinition(cusVar);
                    modelJson.CreatedTime2 = scriptData.ToJson();
                }
            }
            // The model is echoed whether or not a conversion happened. With an empty CreatedTime2
            // it returns unchanged.
            ZmHash hash = new ZmHash();
            modelJson.WriteData(hash);
            JSON.WriteResponseWithHash(Context, true, hash);
        }


        /// <summary>
        /// Builds and runs a two-column select over the schema's Table. The code and name columns
        /// are found by serial number from the lookup list's Caption and TargetTable. The SQL is
        /// assembled from ResourceKeys fragments and physical names, and each result row becomes a
        /// hash.
        /// </summary>
        private ZmHashList LoadActionList(BaseProvider Provider, GenerateModel iSchema)
        {
            SysSetTable tableDefine = iSchema.Table;
            SysPickList pickList = iSchema.LookupList;
            SysSetColumn codeCol = SysSetColumn.FindColumnBySNO(tableDefine.ColumnList, pickList.Caption);
            SysSetColumn nameCol = SysSetColumn.FindColumnBySNO(tableDefine.ColumnList, pickList.TargetTable);
            ZmHashList resultHash = Provider.ExecHashList(ResourceKeys.SqlSelect() + codeCol.PhysicalColumnName + ResourceKeys.SqlSelectByComma() + nameCol.PhysicalColumnName + ResourceKeys.SqlFrom() + tableDefine.PhysicalTableName);
            return resultHash;
        }

        /// <summary>
        /// This has the same shape as LoadActionList, but reads ParentTable and StatusList.
        /// </summary>
        private ZmHashList LoadExecList(BaseProvider Provider, GenerateModel iSchema)
        {
            SysSetTable tableDefine = iSchema.ParentTable;
            SysPickList pickList = iSchema.StatusList;
            SysSetColumn codeCol = SysSetColumn.FindColumnBySNO(tableDefine.ColumnList, pickList.Caption);
            SysSetColumn nameCol = SysSetColumn.FindColumnBySNO(tableDefine.ColumnList, pickList.TargetTable);
            ZmHashList resultHash = Provider.ExecHashList(ResourceKeys.SqlSelect() + codeCol.PhysicalColumnName + ResourceKeys.SqlSelectByComma() + nameCol.PhysicalColumnName + ResourceKeys.SqlFrom() + tableDefine.PhysicalTableName);
            return resultHash;
        }

        /// <summary>
        /// 获取流程配置及数据
        /// </summary>
        public void getFlowConfigAndData(string id)
        {
            StringBuilder errMsg = new StringBuilder();
            ZmHash resultHash = new ZmHash();
            SysSetting dbSet;
            // id is the SerialNo of a connection setting; if it cannot be fetched, the request
            // fails right away.
            if (!BasicInstance<SysSettingService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), new SysSetting() { SerialNo = id }, out dbSet, ref errMsg))
            {
                JSON.WriteResponseWithBuilder(Context, false, errMsg);
                return;
            }
            ZmHash connHash = new ZmHash();
            dbSet.WriteData(connHash);

            resultHash.Add(ResourceKeys.Conn(), connHash);

            // The lists below are read from the current business database, not from the system
            // store that holds the settings.
            BaseProvider Provider = AppEnvironment.GetCurBusinessDb();

            // One GenerateModel is shared by all three Configure calls. Each loader runs right
            // after the Configure call it depends on and reads fields of this same instance, so
            // the pairs must stay in this order.
            GenerateModel arSchema = new GenerateModel();

            ZmHashList actionHashList = new ZmHashList();
            // When a Configure call fails, its list stays empty but is still added, so the
            // response always has the Conn, ActionList, ExecList, FlowList and FlowRefList keys.
            // Errors written to errMsg there are not sent.
            if (SysSettingController.ConfigureBasicColumns(CurrentSession.GetSessionKey(), arSchema, dbSet, errMsg))
            {
                actionHashList = LoadActionList(Provider, arSchema);
            }
            resultHash.Add(ResourceKeys.ActionList(), actionHashList);

            ZmHashList execHashList = new ZmHashList();

            if (SysSettingController.ConfigureTaskColumns(CurrentSession.GetSessionKey(), arSchema, dbSet, errMsg))
            {
                execHashList = LoadExecList(Provider, arSchema);
            }
            resultHash.Add(ResourceKeys.ExecList(), execHashList);

            ZmHashList flowList = new ZmHashList();
            ZmHashList flowRefList = new ZmHashList();

            if (SysSettingController.ConfigureWorkFlowColumns(CurrentSession.GetSessionKey(), arSchema, dbSet, errMsg))
            {
                flowList = LoadFlowList(Provider, arSchema);
                flowRefList = LoadFlowRefList(Provider, arSchema);
            }
            resultHash.Add(ResourceKeys.FlowList(), flowList);
            resultHash.Add(ResourceKeys.FlowRefList(), flowRefList);

            JSON.WriteResponseWithHash(Context, true, resultHash);
        }

        /// <summary>
        /// Selects three columns from ChildTable: the sort column, the status column and the name
        /// column. They are joined by the SqlRef fragments instead of the plain comma fragment.
        /// </summary>
        private ZmHashList LoadFlowRefList(BaseProvider Provider, GenerateModel iSchema)
        {
            SysSetTable tableDefine = iSchema.ChildTable;
            SysSetColumn actionCol = iSchema.SortColumn;
            SysSetColumn flowStepCol = iSchema.NameColumn;
            ZmHashList resultHash = Provider.ExecHashList(ResourceKeys.SqlSelect() + actionCol.PhysicalColumnName + ResourceKeys.SqlRefSelectComma1() + iSchema.StatusColumn.PhysicalColumnName + ResourceKeys.SqlRefSelectComma2() + flowStepCol.PhysicalColumnName + ResourceKeys.SqlRefFrom() + tableDefine.PhysicalTableName);
            return resultHash;
        }

        /// <summary>
        /// Fetches the flow by id, generates its code, and compiles it at run time, then returns
        /// the compiled module's methods. Fetch failures and an empty id fall through to the plain
        /// failure response at the end.
        /// </summary>
        public void checkScript(string id)
        {
            StringBuilder errMsg = new StringBuilder();

            SysFlowDefine modelGet = new SysFlowDefine();
            modelGet.SerialNo = id;

            if (!string.IsNullOrEmpty(id))
            {
                SysFlowDefine sysFlowData;
                if (BasicInstance<FlowDefineCore>.Instance.FetchRecord(CurrentSession.GetSessionKey(), modelGet, out sysFlowData, ref errMsg))
                {
                    LoadGenData modelData = new LoadGenData();
                    Dictionary<string, string> relDataList = new Dictionary<string, string>();

                    try
                    {
                        // LoadByType generates the flow's code as a WorkFlow with ZmCode UI. It
                        // passes the flow's Owner and SerialNo, and its Name twice, and returns a
                        // dictionary that is fed to the compiler and to AddModuleMethods.
                        Dictionary<string, string> usingInfo = modelData.LoadByType(CurrentSession.GetSessionKey(), false, LoadGenDataType.WorkFlow, GenUIType.ZmCode, MenuTargetType.Nothing, sysFlowData.Owner, sysFlowData.SerialNo, sysFlowData.Name, sysFlowData.Name, errMsg);
                        
                        // The cached system frame comes from the current request's items;
                        // Department is resolved through it to the connection whose Name the
                        // compiler receives.
                        SystemDataCache frame = HttpContextStatic.GetCurrentItem(ResourceKeys.ApiStandardFrame()) as SystemDataCache;
                        SysSetting dbSet = frame.FindSettingBySno(sysFlowData.Department);

                        // The generated code is compiled for WinCSharp under the application
                        // domain path. relDataList starts empty and is passed in for the compiler
                        // to use.
                        CompiledScript packageflow = LoadGenData.CompileScriptRuntime(LanguageType.WinCSharp, usingInfo, AppEnvironment.AppDomainPath, dbSet.Name, frame, relDataList);
                        ZmHash resultHash = new ZmHash();
                        FrameRegister.AddModuleMethods(resultHash, packageflow, usingInfo);
                        JSON.WriteResponseWithHash(Context, true, resultHash);
                    }
                    catch (JsException error)
                    {
                        // A JsException adds its Value before the message, while other exceptions
                        // add only the message, both after the same prefix.
                        errMsg.Append(ResourceKeys.ScriptErrorPrefix() + error.Value?.ToString() + ResourceKeys.ScriptErrorSeparator() + error.Message.ToString());

                        JSON.WriteResponseWithBuilder(Context, false, errMsg);
                    }
                    catch (Exception error)
                    {
                        errMsg.Append(ResourceKeys.ScriptErrorPrefix() + error.Message.ToString());

                        JSON.WriteResponseWithBuilder(Context, false, errMsg);
                    }
                    // Every path through the try block has already written a response, so
                    // returning here keeps the final failure write from running a second time.
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, errMsg);
        }

        /// <summary>
        /// Selects from ReferenceTable the TypeList code column, the UpdatedColumn, and the
        /// TypeList name column. The tree-select fragment is placed before the third column.
        /// </summary>
        private ZmHashList LoadFlowList(BaseProvider Provider, GenerateModel iSchema)
        {
            SysSetTable tableDefine = iSchema.ReferenceTable;
            SysPickList pickList = iSchema.TypeList;
            SysSetColumn codeCol = SysSetColumn.FindColumnBySNO(tableDefine.ColumnList, pickList.Caption);
            SysSetColumn nameCol = SysSetColumn.FindColumnBySNO(tableDefine.ColumnList, pickList.TargetTable);
            ZmHashList resultHash = Provider.ExecHashList(ResourceKeys.SqlSelect() + codeCol.PhysicalColumnName + ResourceKeys.SqlSelectByComma() + iSchema.UpdatedColumn.PhysicalColumnName + ResourceKeys.SqlTreeSelectComma() + nameCol.PhysicalColumnName + ResourceKeys.SqlFrom() + tableDefine.PhysicalTableName);
            return resultHash;
        }
    }
}
