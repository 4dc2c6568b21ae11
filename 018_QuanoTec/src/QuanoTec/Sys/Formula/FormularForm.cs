/*
 * Loads formula rows from the primary database into ZmHashList collections, hands them to a
 * runtime script that checks them, and runs request-bound scripts that produce page content. Query
 * helpers build SQL text from ResourceKeys fragments and quote-doubled literals, and
 * ExecuteQueryToHashList turns each returned Hashtable into a ZmHash. Check methods put the loaded
 * list into one of three list slots chosen by a type string, then pass the type and all three
 * lists to a loaded script unit; a status field in the hash the script returns decides success,
 * and failures are appended to the caller's StringBuilder. Request paths first set AppName,
 * Catagory, FunKey and Operator on the request, then load the scripts for those values and run the
 * function picked by Operator. Each script run reads the SystemDataCache from the current HTTP
 * item store and sets the frame context before executing.
 */
using System;
using System.Text;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Linq;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using QuanoTec.Framework.ETL;
using com.jalvanix.ixritec.appcom.common.framework;
using Utilities;
using Binding;
using DataAccess2;
using App.Caching;
using App.Wrappers;
using Constructors;
using Bindings;
using Core;
using ActionRoutes;
using Storage;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.Formula
{
    /// <summary>
    /// Holds only static members and a delegate type, so no state is kept between calls apart from
    /// what is written into the HTTP current-item store.
    /// </summary>
    public class FormularForm
    {
        /// <summary>
        /// Runs one query filtered by the two literals e and i and places the rows in the slot
        /// chosen by c; if c matches none of the three keys, all three lists stay empty and the
        /// script check still runs on them.
        /// </summary>
        internal static bool RunFormulaBatch(string c, string e, string i,
                StringBuilder l)
        {

            ZmHashList n = new ZmHashList();
            ZmHashList o = new ZmHashList();
            ZmHashList p = new ZmHashList();

            // The value e goes after the asmb fragment and i after asmc, each passed through
            // EscapeSqlLiteral, so a value such as O'Neil is written into the SQL as O''Neil.
            string q = ResourceKeys.apqi() + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildTriggerScript(AppEnvironment.PRIMARY_DB.DbType), ResourceKeys.apfj()) +
                ResourceKeys.asmb() + EscapeSqlLiteral(e) + ResourceKeys.asmc() + EscapeSqlLiteral(i) + ResourceKeys.akhb();

            if (c == ResourceKeys.aiij())
            {
                n = ExecuteQueryToHashList(q);

            }
            else if (c == ResourceKeys.aiji())
            {
                o = ExecuteQueryToHashList(q);

            }
            else if (c == ResourceKeys.ahvg())
            {
                p = ExecuteQueryToHashList(q);

            }

        // The slot a list lands in is how the script learns which kind of rows it received, so the
        // first, second and third arguments must keep this order.
        return  CheckFormulaCall(c, n, o, p, l);

        }

        //获取查询参数类型
        internal static ZmHashList QueryFormulaList(string c, string e)
        {

            // Builds the same two-literal query text as RunFormulaBatch and returns the rows
            // without running any check.
            return ExecuteQueryToHashList(ResourceKeys.apqi() + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildTriggerScript(AppEnvironment.PRIMARY_DB.DbType), ResourceKeys.apfj()) +
                ResourceKeys.asmb() + EscapeSqlLiteral(c) + ResourceKeys.asmc() + EscapeSqlLiteral(e) + ResourceKeys.akhb());

        }
        //获取查询参数类型
        internal static ZmHashList QueryFormulaByKey(string c)
        {

            // Single-literal form of the same query: only the asmb filter is applied before the
            // closing akhb fragment.
            return ExecuteQueryToHashList(ResourceKeys.apqi() + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildTriggerScript(AppEnvironment.PRIMARY_DB.DbType), ResourceKeys.apfj()) +
                ResourceKeys.asmb() + EscapeSqlLiteral(c) + ResourceKeys.akhb());

        }
        //获取所有查询参数
        internal static bool ValidateFormulaList(ZmHashList c
                , StringBuilder e)
        {

            ZmHashList i = new ZmHashList();
            ZmHashList l = new ZmHashList();
            // Puts the caller's list into the third slot under the ahvg key, the same slot the
            // ahvg branch of RunFormulaBatch fills, so the script sees both calls the same way.
            return CheckFormulaCall(ResourceKeys.ahvg(), i, l, c, e);

        }

        //获取所有查询参数
        internal static bool RunFormulaListCheck(string c
                , string e, StringBuilder i)
        {


            ZmHashList l = new ZmHashList();
            ZmHashList n = new ZmHashList();
            ZmHashList o = new ZmHashList();

            // Like RunFormulaBatch but filters on one literal, and it has a fourth key that
            // ignores e entirely.
            if (c == ResourceKeys.aiij())
            {
                l = QueryFormulaItems(e);

            }
            else if (c == ResourceKeys.aiji())
            {
                n = QueryFormulaItems(e);

            }
            else if (c == ResourceKeys.ahvg())
            {
                o = QueryFormulaItems(e);

            }
            else if (c == ResourceKeys.aihr())
            {
                // For the aihr key the trigger script is run on its own as the query, with no
                // table reference or filter, and the rows go into the first slot.
                l = ExecuteQueryToHashList(SqlScriptBuilder.BuildTriggerScript(AppEnvironment.PRIMARY_DB.DbType));

            }



          return  CheckFormulaCall(c, l, n, o, i);
        }

        //获取查询参数类型
        internal static ZmHashList QueryFormulaItems(string c)
        {

            // Produces the same SQL text as QueryFormulaByKey for the same input.
            return ExecuteQueryToHashList(ResourceKeys.apqi() + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildTriggerScript(AppEnvironment.PRIMARY_DB.DbType), ResourceKeys.apfj()) +
                ResourceKeys.asmb() + EscapeSqlLiteral(c) + ResourceKeys.akhb());

        }


        //获取所有模型
        internal static ZmHashList LoadFormulaSettings(string c)
        {
            // Delegates unchanged to LoadFormulaSettingsByName.
            return LoadFormulaSettingsByName(c);
        }

        //获取所有模型
        internal static ZmHashList LoadFormulaSettingsByName(string c)
        {

            // Appends an asmd filter on the escaped name to the initial schema script;
            // LoadAllFormulaRows runs the same script with no filter.
            return ExecuteQueryToHashList(SqlScriptBuilder.BuildInitialSchemaScript(AppEnvironment.PRIMARY_DB.DbType) +
                ResourceKeys.asmd() + EscapeSqlLiteral(c) + ResourceKeys.akhb());

        }

        //获取所有模型
        internal static ZmHashList LoadAllFormulaRows()
        {

            return ExecuteQueryToHashList(SqlScriptBuilder.BuildInitialSchemaScript(AppEnvironment.PRIMARY_DB.DbType));

        }

        private static string EscapeSqlLiteral(string value)
        {
            // Doubling each single quote keeps the value inside its quoted SQL literal; a null
            // input returns null, which string concatenation at the call sites writes as empty
            // text.
            return value == null ? null : value.Replace("'", "''");
        }

        //公共, 执行查询列表
        internal static ZmHashList ExecuteQueryToHashList(string c)
        {
            // A new provider is created on each call, and a query with no rows yields an empty
            // list rather than null.
            ZmHashList e = new ZmHashList();
            foreach (Hashtable l in ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB).
                ExecHashtableList(c, false))
            {
                ZmHash n = new ZmHash();
                n.FromHashtable(l);
                e.Add(n);
            }
            return e;
        }

        //公共,模拟执行逻辑
        internal static bool CheckFormulaCall(string c, ZmHashList e, ZmHashList i,
                ZmHashList l,
                StringBuilder n)
        {
            // Any exception from loading or running the script is turned into a false return with
            // its message after the asme prefix, so callers only ever see true or false.
            try
            {

                ZmHash o = InvokeFormulaBatchScript(c,e,i,l);
                // Success needs the akqt field to equal akle exactly; any other value, including a
                // missing one, fails and appends the akqu field as the message.
                if (o.GetStringValue(ResourceKeys.akqt()) != ResourceKeys.akle())
                {
                    n.Append(ResourceKeys.asme() + o.GetStringValue(ResourceKeys.akqu()));
                    return false;
                }
            }
            catch (Exception q)
            {
                n.Append(ResourceKeys.asme() + q.Message);
                return false;
            }
            return true;
        }

        //公共,模拟执行逻辑
        internal static bool RunFormulaNameCheck(string c, string e,
                StringBuilder i)
        {

            ZmHashList l = new ZmHashList();
            ZmHashList n = new ZmHashList();
            ZmHashList o = new ZmHashList();

            if (c == ResourceKeys.aiij())
            {
                l = LoadFormulaSettingsByName(e);
            }
            else if (c == ResourceKeys.aiji())
            {
                n = LoadFormulaSettingsByName(e);
            }
            else if (c == ResourceKeys.ahvg())
            {
                o = LoadFormulaSettingsByName(e);
            }
            else if (c == ResourceKeys.aihr())
            {
                l = LoadAllFormulaRows();
            }


            // Checks through CheckFormulaCallResult, which runs the asmg script unit rather than
            // the asmh unit used by RunFormulaListCheck.
            return CheckFormulaCallResult(c, l, n, o, i);
        }
        /// <summary>
        /// Same status and exception handling as CheckFormulaCall, differing only in the script
        /// invoked and the asmf message prefix.
        /// </summary>
        internal static bool CheckFormulaCallResult(string c, ZmHashList e, ZmHashList i,
                ZmHashList l,
                StringBuilder n)
        {
            try
            {

                ZmHash o = InvokeFormulaScript(c, e, i, l);
                if (o.GetStringValue(ResourceKeys.akqt()) != ResourceKeys.akle())
                {
                    n.Append(ResourceKeys.asmf() + o.GetStringValue(ResourceKeys.akqu()));
                    return false;
                }
            }
            catch (Exception q)
            {
                n.Append(ResourceKeys.asmf() + q.Message);
                return false;
            }
            return true;
        }

        internal static ZmHash InvokeFormulaScript(string c, ZmHashList e,
                ZmHashList i, ZmHashList l)
        {
            string n = ResourceKeys.asmg();
            // The initializer runs after the parser is configured and before any source is parsed,
            // so the binding is complete by the time Execute uses it.
            return InvokeScriptWithSetup(n, delegate (ScriptParser parser, ScriptBinding binding)
            {
                // The binding name is the script key plus the aufg suffix and the path is the key
                // itself, which selects the entry function of the loaded unit.
                binding.Name = n + ResourceKeys.aufg();
                binding.Path = n;
                binding.IsEnabled = false;

                // The as cast yields null if the global instance is not a HashListClass; WrapList
                // would then throw NullReferenceException, which the check methods catch and
                // report.
                HashListClass listClass
                   = parser.GetGlobal().GetInstance(HashListClass.ClassName) as HashListClass;
                // 动态形参设置
                binding.Members = new JsInstance[] { parser.GetGlobal().StringClass.CreateString(c),
                        listClass.WrapList(e),
                        listClass.WrapList(i),
                        listClass.WrapList(l) };
            });
        }

        /// <summary>
        /// Identical setup to InvokeFormulaScript except for the asmh script key; CheckFormulaCall
        /// is the caller that uses this one.
        /// </summary>
        internal static ZmHash InvokeFormulaBatchScript(string c, ZmHashList e,
                ZmHashList i, ZmHashList l)
        {
            string n = ResourceKeys.asmh();

            return InvokeScriptWithSetup(n, delegate (ScriptParser parser, ScriptBinding binding)
            {
                binding.Name = n + ResourceKeys.aufg();
                binding.Path = n;
                binding.IsEnabled = false;

                HashListClass listClass
                   = parser.GetGlobal().GetInstance(HashListClass.ClassName) as HashListClass;
                // 动态形参设置
                binding.Members = new JsInstance[] { parser.GetGlobal().StringClass.CreateString(c),
                        listClass.WrapList(e),
                        listClass.WrapList(i),
                        listClass.WrapList(l) };
            });
        }

        //用模块文件函数运行js
        internal static ZmHash InvokeScriptWithSetup(string c, ScriptInitializer e
                )
        {
            string i = ResourceKeys.akfh();
            StringBuilder l = new StringBuilder();
            LoadGenData o = new LoadGenData();
            // Loads the runtime script sources for unit c under the akfh module as a map from
            // source name to source text; load messages go into l.
            Dictionary<string, string> n = o.LoadByType(i, false, LoadGenDataType.RunTimeScript, GenUIType.ZmCode, MenuTargetType.Nothing,
                null, null, c, null, l);


            // The script result must be a HashObject; otherwise the as cast gives null and GetHash
            // throws, which the calling check method turns into a false result.
            return (RunScriptUnit(HttpContextStatic.GetCurrentItem(ResourceKeys.akjo()) as SystemDataCache, n, e) as HashObject).GetHash();
        }


        // 核心,执行指定的数据表脚本函数名
        internal static Object RunScriptUnit(SystemDataCache c,
                Dictionary<string, string> e, ScriptInitializer i)
        {
            // Uses the first entry of SettingList, so the cache must hold at least one setting or
            // this indexer throws.
            FrameRegister.SetCurrentContext(c.SettingList[0], c.GetGlobalSettings());

            ScriptBinding l = new ScriptBinding();
            ScriptParser n = new ScriptParser();
            n.BeginConfigure();

            n.AddPermission(new UIPermission(PermissionState.Unrestricted));
            n.EndConfigure();
            // The caller's initializer fills the binding here, after configuration and before the
            // sources are compiled.
            i(n, l);

            List<CompilationUnit> o = new List<CompilationUnit>();
            foreach (string p in e.Keys)
            {

                // Each source is parsed with its dictionary key as its name, and all units are
                // executed together in one call below.
                CompilationUnit q = ScriptParser.Parse(e[p], p, true);

                o.Add(q);
            }

            return n.Execute(o, true, l);

        }

        internal static Object RunFormulaRequest(ZmActiveRequest c)
        {
            string l = ResourceKeys.akfh();
            StringBuilder e = new StringBuilder();
            // The scripts are chosen by the request's AppName, Catagory, FunKey and Operator, so
            // those fields must be set before this call.
            Dictionary<string, string> i = LoadRequestScripts(l, c, ref e);
            return InvokeRequestScript(c, i);
        }

        //核心,执行指定的数据表脚本函数名
        public static void CallWebSocketFunction(
        Dictionary<string, string> rc, SysSetWebSocket webSocketModel, string funName, ZmHash connectSession, string msgString)
        {
            SystemDataCache c = HttpContextStatic.GetCurrentItem(ResourceKeys.akjo()) as SystemDataCache;
            // Unlike the request path, the current setting is passed as null and only the global
            // settings are applied.
            FrameRegister.SetCurrentContext(null, c.GetGlobalSettings());

            ScriptBinding l = new ScriptBinding();
            l.Name = webSocketModel.Name;
            l.Path = funName;
            l.IsEnabled = false;

            ScriptParser n = new ScriptParser();
            n.BeginConfigure();
            n.AddPermission(new UIPermission(PermissionState.Unrestricted));
            n.EndConfigure();

            List<string> computeCode = new();
            foreach (string p in rc.Keys)
            {
                computeCode.Add(rc[p]);
            }
            // The sources are handed to AttachScriptCallbacks rather than parsed here, and the
            // program they form is later run from the parser context.
            LoadGenData.AttachScriptCallbacks(n, computeCode.ToArray(), c);

            App.Caching.HashScriptClass sessionClass = n.GetGlobal().GetInstance(App.Caching.HashScriptClass.TypeName) as App.Caching.HashScriptClass;

            // Only the asmi function receives the message text as a second argument; every other
            // function gets just the wrapped session.
            if (funName == ResourceKeys.asmi()) // 消息发送时需要用到消息参数来作为第二个参数
            {
                l.Members = new JsInstance[] { sessionClass.CreateWrapper(connectSession), n.GetGlobal().StringClass.CreateString(msgString) };
            }
            else
            {
                l.Members = new JsInstance[] { sessionClass.CreateWrapper(connectSession) };
            }

            n.Execute(n.GetContext().Program, true, l);
        }

        //核心,执行指定的数据表脚本函数名, context是上下文
        internal static Object InvokeRequestScript(ZmActiveRequest c,
                Dictionary<string, string> e)
        {

            SystemDataCache appNode = HttpContextStatic.GetCurrentItem(ResourceKeys.akjo()) as SystemDataCache;
            // The current setting is looked up by the request's AppName in the cached application
            // data.
            FrameRegister.SetCurrentContext(appNode.FindSettingByName(c.AppName), appNode.GetGlobalSettings());

            ScriptBinding l = new ScriptBinding();
            l.Name = string.Concat(c.FunKey, ResourceKeys.apvz());
            l.Path = c.Operator;
            l.IsEnabled = false;

            ScriptParser n = new ScriptParser();
            n.BeginConfigure();
            n.AddPermission(new UIPermission(PermissionState.Unrestricted));
            n.EndConfigure();

            List<string> computeCode = new();
            foreach (string p in e.Keys)
            {
                computeCode.Add(e[p]);
            }
            LoadGenData.AttachScriptCallbacks(n, computeCode.ToArray(), appNode);

            RequestConstructor requestClass = n.GetGlobal().GetInstance(RequestConstructor.ClassName) as RequestConstructor;
            // Default arguments are the wrapped request alone; the executor below replaces them
            // when the chosen function declares parameters.
            l.Members = new JsInstance[] { requestClass.CreateWrapper(c) };
            // Callback used while the program runs: it acts only on a ClassObject whose fallback
            // object is a RequestBridge, finds the function named by Operator, builds its
            // arguments from the request, then calls the bjbc member.
            l.Executor = (new Action<ScriptParser, ExecutionVisitor, JsDictionaryObject, JsFunction, ScriptBinding>(delegate (ScriptParser parser,
                ExecutionVisitor visitor, JsDictionaryObject body, JsFunction next, ScriptBinding scope)
            {
                if (body is ClassObject)
                {
                    ClassObject jsObj = body as ClassObject;
                    if (jsObj.GetFallbackObject() is RequestBridge)
                    {
                        FunctionDeclarationStatement func = null;


                        // With no next function the match is by annotation value equal to
                        // Operator; otherwise it is by function name.
                        if (next == null)
                        {
                            func = ScriptHelpers.FindFunctionByAnnotation(jsObj.GetClassConstructor().Declaration, c.Operator);

                        }
                        else
                        {
                            func = ScriptHelpers.FindFunctionByName(jsObj.GetClassConstructor().Declaration, c.Operator);

                        }

                        if (func != null)
                        {

                            // Reads the found function's value from the object body; if the
                            // descriptor is not a ValueDescriptor the cast gives null and this
                            // line throws.
                            scope.Function = (body.GetDescriptor(func.Name) as ValueDescriptor).ReadValue(body) as JsFunction;

                            if (func.Parameters != null && func.Parameters.Count > 0)
                            {
                                List<JsInstance> computeParams = new List<JsInstance>();
                                // Builds one argument per parameter in declaration order, e.g.
                                // parameters a (bjbb annotation), b (ahwb type), x (other) give
                                // [new a-type object loaded from post data, c.QueryInt("b"),
                                // c.QueryString("x")].
                                foreach (FormalParameter fp in func.Parameters)
                                {

                                    if (ScriptHelpers.FindAnnotation(fp.Annotations, ResourceKeys.bjbb()) != null)
                                    {
                                        // Creates an instance of the parameter's declared class
                                        // through the visitor; the new object is read back from
                                        // visitor.Result.
                                        new NewExpression(new ClassIdentifier(fp.GetParameterType().TypeName)).
                                            Accept(visitor);


                                        ClassObject oCore = visitor.Result as ClassObject;
                                        ZmHash postData = c.GetPostHash();

                                        HashObject dataBase =
                                            App.Caching.HashScriptClass.WrapHash(visitor.Global, postData);

                                        // Calls the ajar method of the new object with the wrapped
                                        // post hash so it is filled before being passed on.
                                        visitor.ExecuteClassObjectFunction(oCore, ResourceKeys.ajar(),
                                            new JsInstance[] { dataBase });

                                        computeParams.Add(oCore);


                                    } else if (fp.GetParameterType().TypeName == ResourceKeys.ahwb())
                                    {
                                        var n2 = c.QueryInt(fp.GetName());

                                        JsInstance oString =  visitor.Global.IntClass.CreateInstance(n2);
                                        computeParams.Add(oString);

                                    }
                                    else
                                    {
                                        var n2 = c.QueryString(fp.GetName());
                                        JsInstance oString = visitor.Global.StringClass.CreateString(n2);
                                        computeParams.Add(oString);

                                    }


                                }


                                // Members are replaced only when the function has parameters, so a
                                // parameterless function keeps the default request-wrapper
                                // argument.
                                scope.Members = computeParams.ToArray();
                            }

                        }

                        // The bjbc member is called with the wrapped request whether or not a
                        // matching function was found.
                        JsFunction fun = (body.GetDescriptor(ResourceKeys.bjbc()) as ValueDescriptor).ReadValue(body) as JsFunction;
                        visitor.ExecuteFunctionAndReturnResult(fun, body, new JsInstance[] { requestClass.CreateWrapper(c) });
                    }
                }
            }));


            Object result = n.Execute(n.GetContext().Program, true, l);

            // Runs only when Execute returns normally; an exception from the script skips the
            // flush.
            appNode.FlushErrorLog(c);

            return result;

        }

        internal static Dictionary<string, string> LoadRequestScripts(string c, ZmActiveRequest e,
                ref StringBuilder i)
        {
            LoadGenData l = new LoadGenData();
            // Builds the name-to-source map for the request's four routing fields.
            return l.BuildPageMap(c, GenUIType.ZmCode, e.AppName, e.Catagory, e.FunKey, e.Operator, i);
        }

        protected static ZmHash RequestQueryToHash(ZmActiveRequest context)
        {
            ZmHash returnVal = new ZmHash();

            // Copies every query key and its string value from the request into a new ZmHash.
            foreach (String key in context.GetAllQueryKeys())
            {
                returnVal.Add(key, context.QueryString(key));
            }
            return returnVal;
        }

        internal static bool ProcessContextPage(string c, ZmActiveContext e,
                string i, ref bool l, ref string n,
                ref StringBuilder o)
        {

            RequestQueryToHash(e.Request);

            ZmHash q = new ZmHash();
            // Looks up the page row by i; q is handed to the lookup and later merged into the
            // request's query strings.
            DataRow s = LoadGenData.GetSinglePage(i, q, false,
                    ResourceKeys.ajsh());
            if (s == null)
            {
                // Sets the out flag to false and records the missing page name; nothing else runs.
                l = false;
                o.Append(ResourceKeys.asmj() + i);

                return false;
            }


            l = true;

            e.Request.AddQueryStrings(q);

            String queryFilterCBE = DbUtil.GetRowStringValue(s, ResourceKeys.aqjx());

            // The routing fields must be copied from the row before RunFormulaRequest, since they
            // pick the scripts to run.
            ApplyRowToRequest(s, e.Request);

            Object context1 = RunFormulaRequest(e.Request);

            Object htmlContext = context1;

            // A VariableStoreObject result is unwrapped to its stored value so the page template
            // gets the plain value under the ajbz key.
            if (context1 is VariableStoreObject)
            {
                htmlContext = (context1 as VariableStoreObject).Store.Value;
            }

            HttpContextStatic.SetCurrentItem(ResourceKeys.ajbz(), htmlContext);
            LoadGenData loadData = new LoadGenData();
            // First() throws InvalidOperationException if the page map is empty.
            n = loadData.BuildPageMap(c, GenUIType.Html,
                    e.Request.AppName, e.Request.Catagory, e.Request.FunKey,
                    e.Request.Operator, o).Values.First();

            if (!string.IsNullOrEmpty(queryFilterCBE))
            {
                // The content page is stored under the ajxh key before the master page is loaded.
                HttpContextStatic.SetCurrentItem(ResourceKeys.ajxh(), n);

                loadData = new LoadGenData();
                String master = loadData.LoadByType(c, false, LoadGenDataType.Master,
                        GenUIType.Html, MenuTargetType.Nothing, ResourceKeys.ahpr(), queryFilterCBE,
                        ResourceKeys.ahpr(), ResourceKeys.ahpr(), o).Values.First();

                // The master page named by the aqjx column wraps the content, replacing its
                // placeholder with n.
                n = PageBuilder.ReplacePlaceholder(master, n);
            }

            return true;
        }

        //构造公式模块
        internal static String
                RenderScriptPage(string c, string e, string i, Object l, Dictionary<string, Object> n,
                      ref StringBuilder o)
        {
            String cName = ResourceKeys.ahpr();
            String funName = ResourceKeys.ahpr();
            String appName = ResourceKeys.ahpr();
            String funKey = ResourceKeys.ahpr();

            // ParsePath fills the four names from e and i; any it leaves untouched keep the ahpr
            // value.
            TemplateCodeWriter.ParsePath(e, i, ref cName, ref funName, ref appName, ref funKey);

            // Stores n in the current items under the funKey just parsed, before the page is
            // built.
            HttpContextStatic.SetCurrentItem(funKey, n);
            LoadGenData loadData = new LoadGenData();

            Dictionary<string, string> qrv = loadData.BuildPageMap(c, GenUIType.Html,
               cName, funName, appName, funKey, o);
            // A null or empty page map returns the ahpr value instead of throwing.
            if (qrv == null || qrv.Count == 0) return ResourceKeys.ahpr();
            return qrv.Values.First();
        }

        internal static string ExecuteFreePage(ZmActiveRequest c,
                SysFreePage e)
        {
            ZmActiveRequest nhid = c;
            // nhid is the same object as c, so the caller's request keeps the free page's routing
            // fields.
            ApplyFreePageToRequest(e, nhid);

            // The script result is not used; the method always returns the ahpr value.
            RunFormulaRequest(nhid);

            return ResourceKeys.ahpr();
        }

        private static void ApplyFreePageToRequest(SysFreePage c, ZmActiveRequest e)
        {
            // Maps the free page onto the request: controller path becomes FunKey and page name
            // becomes Operator.
            e.AppName = c.AppName;
            e.Catagory = c.CategoryName;
            e.FunKey = c.GetControllerPath();
            e.Operator = c.Name;
        }

        private static void ApplyRowToRequest(DataRow c, ZmActiveRequest e)
        {
            // Copies the four routing values from the page row's apvp, apvq, apvr and apwi
            // columns.
            e.AppName = DbUtil.GetRowStringValue(c, ResourceKeys.apvp());
            e.Catagory = DbUtil.GetRowStringValue(c, ResourceKeys.apvq());
            e.FunKey = DbUtil.GetRowStringValue(c, ResourceKeys.apvr());
            e.Operator = DbUtil.GetRowStringValue(c, ResourceKeys.apwi());
        }

        /// <summary>
        /// Called once per script run with the configured parser and the binding to fill before
        /// execution.
        /// </summary>
        internal delegate void ScriptInitializer( ScriptParser p, ScriptBinding p1);
    }
}
