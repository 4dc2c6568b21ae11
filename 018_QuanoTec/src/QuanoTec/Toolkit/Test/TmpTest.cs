/*
 * Static experiments against the framework: building database descriptors, driving chat-completion
 * connectors with tool calls, extracting values from design JSON, XML and HTML layouts, message
 * signing and AES decryption helpers, case conversion, and copying rows between databases. The
 * chat routines share one pattern. A message list and an options hash go to completionsCore, a
 * callback gathers chunks and sets a finish flag, and ZmThread.sleepWhileNotOk blocks until that
 * flag is seen. ProcessRetLine and saveFunc rebuild tool calls from stream fragments into a
 * context hash, and the loop methods answer those calls by appending messages and sending again.
 * Outside the chat code the methods form small call chains, such as SyncMasters through the layout
 * parsers or CopyAllTables through MatchNames and CopyTableRows.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

using QuanoTec.Toolkit.TalreLio.common.framework;
using TalreLio.connector;
using TalreLio.Core;
using HtmlAgilityPack;

using DallaRen;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Core;
using QuanoTec.Util.Com;
using QuanoTec.Design;
using QuanoTec.Flow;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;

using Core2;
using Core;
using App.Export;
using CodeGen.Pages;
using Services;
using Storage;
using Utilities;
using DataAccess;
using DataAccess2;
using Bindings;
using ActionModels;
using Containers;
using AndroidWriting;
using Nodes;


namespace QuanoTec.Toolkit.Test
{
    /// <summary>
    /// Holds only static members and declares no fields, so all state is passed as arguments,
    /// captured by lambdas or kept in hashes such as the ZmReturnMsg context used by the chat code.
    /// </summary>
    public class TmpTest
    {
        /// <summary>
        /// Public entry point whose only work is one call to ProjectTasks.ReservedNoOp, so none of
        /// the other routines in this class run from it.
        /// </summary>
        public static void Start()
        {
            ProjectTasks.ReservedNoOp();
        }

        /// <summary>
        /// Sets Name and DbDbName on the object obtained from AppEnvironment.PRIMARY_DB, then
        /// replaces the local with a new SQLite descriptor. The TableExists check for the ardv name
        /// therefore runs against that SQLite descriptor, and any messages it produces go into
        /// retsb.
        /// </summary>
        private static void OpenTempDatabase()
        {
            StringBuilder retsb = new StringBuilder();
            SysSetDatabase db = AppEnvironment.PRIMARY_DB;
            // Chained assignment: DbDbName receives the bcjj value first, and Name is then set to
            // the same string.
            db.Name = db.DbDbName = ResourceKeys.bcjj();
            db = CreateSqliteDatabaseConfig();
            SchemaUpgrade upgrade = new SchemaUpgrade();
            upgrade.TableExists(ResourceKeys.ardv(), db, retsb);
        }
        /// <summary>
        /// Returns a new enabled SQLite descriptor on every call. Name and DbDbName come from the
        /// same key and Remark copies Name, so all three match.
        /// </summary>
        internal static SysSetDatabase CreateSqliteDatabaseConfig()
        {
            SysSetDatabase db = new SysSetDatabase
            {
                DbType = DatabaseType.SQLite,
                DbDbName = ResourceKeys.bcjk(),
                DbDataSource = ResourceKeys.bcjl(),
                Name = ResourceKeys.bcjk(),
            };
            // Remark is set after the initializer because an object initializer cannot read the
            // object's own Name while that object is being built.
            db.Remark = db.Name;
            db.IsEnabled = true;
            return db;
        }

        /// <summary>
        /// Builds an enabled MySQL descriptor on port 3306, the usual MySQL port. As in the SQLite
        /// variant, Name mirrors DbDbName and Remark mirrors Name.
        /// </summary>
        public static SysSetDatabase GetPrimaryDBMySql()
        {
            SysSetDatabase db = new SysSetDatabase
            {
                DbType = DatabaseType.MySql,
                DbDataSource = ResourceKeys.bccr(),
                DbUserName = ResourceKeys.bccs(),
                DbUserPwd = ResourceKeys.bccs(),
                DbDbName = ResourceKeys.bcgx(),
                DbPort = 3306,
                Name = ResourceKeys.bcgx(),
            };
            db.Remark = db.Name;
            db.IsEnabled = true;
            return db;
        }
        /// <summary>
        /// Sets up one registered description entry and one sample tool, seeds the message list,
        /// configures a deepseekConnector and hands everything to RunCompletionLoop. Text from OK
        /// chunks ends up in collected through the callback below. After the loop finishes, result,
        /// the context hash the loop used for its flag and tool-call data, is serialized to JSON
        /// and written to the bcjt file.
        /// </summary>
        internal static void RunDeepseekChatFlow()
        {
            ZmStringList collected = new ZmStringList();
            ZmHash functionDescs = new ZmHash();
            ZmHash templateBodyInput = new ZmHash();
            // The ajsv and alex entries give the registered name and its description text.
            // RunCompletionLoop reads the alex value of each entry to list it in the rebuilt
            // prompt.
            templateBodyInput.Add(ResourceKeys.ajsv(), ResourceKeys.bcjm());
            templateBodyInput.Add(ResourceKeys.alex(), ResourceKeys.bcjn());
            // Handler for the registered entry. It ignores both arguments and returns an OK
            // message whose MsgContent is four fixed lines joined with the platform line
            // separator, so three separators appear in the result.
            CommonInterfaceFunction descCallback = (context, ret) =>
            {
                ZmReturnMsg callRetMsg = ZmReturnMsg.OkMsg(ResourceKeys.akle());
                ZmStringList lines = new ZmStringList();
                lines.Add(ResourceKeys.bcjm());
                lines.Add(ResourceKeys.bcjn());
                lines.Add(ResourceKeys.bnvr());
                lines.Add(ResourceKeys.bnvs());
                string linesplit = StringUtil.GetLineSeparator();
                callRetMsg.MsgContent = lines.Join(linesplit);
                return callRetMsg;
            };
            // Stored under awhq, the key AddDispatchFunction's handler uses to fetch and invoke a
            // registered function.
            templateBodyInput.Add(ResourceKeys.awhq(), descCallback);
            // The registry key is the same bcjm value as the entry's name, and that key is what
            // the dispatch tool expects in its bckf argument.
            functionDescs.Add(ResourceKeys.bcjm(), templateBodyInput);

            ZmHash functions = new ZmHash();
            // AddSampleFunction puts a directly callable tool into functions. RunCompletionLoop
            // adds the dispatch tool next to it because functionDescs is not empty.
            AddSampleFunction(functions);

            string clientId = ResourceKeys.bcjo();
            string clientSecret = ResourceKeys.bcjp();

            // The conversation starts with one message hash whose content is systemText wrapped
            // between the aleu and bcjq pieces. RunChatAndSaveOutput, RunChatCompletionOnce and
            // RunBaiduChatTest build the same first message.
            ZmHashList temp_messages = new ZmHashList();
            ZmHash temp_hash = new ZmHash();
            temp_hash.Add(ResourceKeys.aler(), ResourceKeys.ales());
            string systemText = ResourceKeys.alet();
            temp_hash.Add(ResourceKeys.ajer(), ResourceKeys.aleu() + systemText + ResourceKeys.bcjq());
            temp_messages.Add(temp_hash);

            // SubKey is given the client id, the same value as ClientId; the other chat methods
            // configure their connectors the same way.
            deepseekConnector AIApi = new deepseekConnector();
            AIApi.ConnectorName = ResourceKeys.bcjr();
            AIApi.ClientId = clientId;
            AIApi.ClientSecret = clientSecret;
            AIApi.SubKey = clientId;
            AIApi.ModelName = ResourceKeys.bcjs();

            // auth starts empty and becomes the options hash; RunCompletionLoop adds the tool list
            // to it under alfe.
            ZmHash auth = new ZmHash();
            string prompt = ResourceKeys.alff();
            ZmReturnMsg result = ZmReturnMsg.OkMsg(ResourceKeys.akle());
            // This callback only sees OK chunks, because RunCompletionLoop checks the status
            // before forwarding. For each chunk it stores the ajer text in collected.
            RunCompletionLoop(AIApi, temp_messages, prompt, auth, functions, functionDescs, result, (contextcp, ret) =>
            {
                if (ret.IsStatusOk())
                {
                    string data = ret.GetStringValue(ResourceKeys.ajer());
                    collected.Add(data);
                }
                return ZmReturnMsg.OkMsg(ResourceKeys.akle());
            });

            // result now holds what RunCompletionLoop left in the context: the bchx flag from the
            // last round and, if any tool ran, the last arguments hash under alfh. The alfg list
            // has already been removed at the end of each round.
            string result_hash = JsonHelper.HashToJson(result);
            File.WriteAllText(ResourceKeys.bcjt(), result_hash);
        }
        /// <summary>
        /// Adds one tool named alew to funcs. The ahvu entry is the definition sent to the service:
        /// a name, a description, and an alfd schema of type akno with one property alfa (type
        /// aizl, with its own description) listed as required in alfc. The awhq entry is the local
        /// handler. The dictionary key must equal the ajsv name, because RunCompletionLoop matches
        /// a returned call's name against the keys of funcs.
        /// </summary>
        private static void AddSampleFunction(ZmHash funcs)
        {
            ZmHash func_parameters = new ZmHash();
            func_parameters.Add(ResourceKeys.ajsv(), ResourceKeys.alew());
            func_parameters.Add(ResourceKeys.alex(), ResourceKeys.aley());

            ZmHash func_prop_main = new ZmHash();
            func_prop_main.Add(ResourceKeys.ahqd(), ResourceKeys.akno());
            ZmObjectList func_require = new ZmObjectList();
            ZmHash func_prop_main_other = new ZmHash();

            ZmHash func_prop_main_func = new ZmHash();
            func_prop_main_func.Add(ResourceKeys.ahqd(), ResourceKeys.aizl());
            func_prop_main_func.Add(ResourceKeys.alex(), ResourceKeys.alez());
            func_prop_main_other.Add(ResourceKeys.alfa(), func_prop_main_func);
            // The required list names alfa, the one property defined above, so both places must
            // change together.
            func_require.Add(ResourceKeys.alfa());

            func_prop_main.Add(ResourceKeys.alfb(), func_prop_main_other);
            func_prop_main.Add(ResourceKeys.alfc(), func_require);

            func_parameters.Add(ResourceKeys.alfd(), func_prop_main);

            ZmHash func = new ZmHash();
            func.Add(ResourceKeys.ahvu(), func_parameters);
            // Local handler that ignores its input and returns fixed JSON built from alfj = 25 and
            // alfk = alfl; this becomes the reply content for the call.
            CommonInterfaceFunction func_func = (context, ret) =>
            {
                ZmReturnMsg callRetMsg = ZmReturnMsg.OkMsg(ResourceKeys.akle());
                ZmHash testResult = new ZmHash();
                testResult.Add(ResourceKeys.alfj(), 25);
                testResult.Add(ResourceKeys.alfk(), ResourceKeys.alfl());
                callRetMsg.MsgContent = JsonHelper.HashToJson(testResult);
                return callRetMsg;
            };
            func.Add(ResourceKeys.awhq(), func_func);

            // Registered under alew, the same value used as the ajsv name at the top of
            // func_parameters.
            funcs.Add(ResourceKeys.alew(), func);
        }
        /// <summary>
        /// Runs a chat with tool calls until a round produces none. It may first rewrite prompt to
        /// list functionDescs and add the dispatch tool, then turns functions into the tool list in
        /// options. Each round sends messages through completionsCore, waits for the bchx flag, and
        /// answers every call stored under alfg in context by running the matching handler and
        /// appending call and reply messages. messages, options and functions belong to the caller
        /// and are changed in place. context carries the flag, the call list and each call's
        /// arguments.
        /// </summary>
        internal static void RunCompletionLoop(deepseekConnector connector, ZmHashList messages, string prompt, ZmHash options, ZmHash functions, ZmHash functionDescs, ZmReturnMsg context, CommonInterfaceFunction callbackText)
        {
            // With registered descriptions, the prompt becomes: the original prompt, three fixed
            // lines, one line per entry built as bada + key + badb + description + badc, and two
            // closing lines, all joined by the line separator. For example, two entries give 1 + 3
            // + 2 + 2 = 8 lines.
            if (!ZmHash.IsNullOrEmpty(functionDescs))
            {
                ZmStringList content = new ZmStringList();
                content.Add(prompt);
                content.Add(ResourceKeys.bcju());
                content.Add(ResourceKeys.bcjv());
                content.Add(ResourceKeys.bcjw());
                foreach (string key in functionDescs.GetKeyList())
                {
                    string desc = functionDescs.GetHashValue(key).GetStringValue(ResourceKeys.alex());
                    content.Add(ResourceKeys.bada() + key + ResourceKeys.badb() + desc + ResourceKeys.badc());
                }
                content.Add(ResourceKeys.bcjx());
                content.Add(ResourceKeys.bcjy());
                string linesplit = StringUtil.GetLineSeparator();
                prompt = content.Join(linesplit);
                // The dispatch tool is added only here, so calls through bckc exist only when
                // functionDescs has entries for it to reach.
                AddDispatchFunction(functions, functionDescs);
            }
            // Each entry of functions contributes its ahvu definition wrapped as {ahqd: ahvu,
            // ahvu: definition}, the same shape BuildSampleTools returns. The list is stored in
            // options under alfe.
            if (!ZmHash.IsNullOrEmpty(functions))
            {
                ZmHashList tools = new ZmHashList();
                foreach (string key in functions.GetKeyList())
                {
                    ZmHash func_define = functions.GetHashValue(key).GetHashValue(ResourceKeys.ahvu());
                    ZmHash tool_item = new ZmHash();
                    tool_item.Add(ResourceKeys.ahqd(), ResourceKeys.ahvu());
                    tool_item.Add(ResourceKeys.ahvu(), func_define);
                    tools.Add(tool_item);
                }
                options.Add(ResourceKeys.alfe(), tools);
            }

            // repeat is decided after each round and is true only when that round produced at
            // least one tool reply to send back.
            bool repeat;
            do
            {
                // Reset before each request so that the wait below cannot be satisfied by the flag
                // left over from the previous round.
                context.SetValue(ResourceKeys.bchx(), false);
                // OK chunks go to callbackText, and a chunk whose status equals bnvu marks the
                // round as finished; other statuses are ignored.
                connector.completionsCore(messages, prompt, options, true, context, (contextcp, ret) =>
                {
                    if (ret.IsStatusOk())
                    {
                        callbackText(contextcp, ret);
                    }
                    else if (ret.MsgStatus == ResourceKeys.bnvu())
                    {
                        // The wait below reads bchx from context, while this line sets it on
                        // contextcp, the hash the connector passes back to the callback.
                        contextcp.SetValue(ResourceKeys.bchx(), true);
                    }
                    return ZmReturnMsg.OkMsg(ResourceKeys.akle());
                });
                // Blocks through ZmThread.sleepWhileNotOk with the arguments 2 and 300. The check
                // returns OK once bchx is true and an error otherwise; how long it keeps waiting
                // on an error result is up to ZmThread.
                ZmThread.sleepWhileNotOk(2, 300, context, (contextcp, ret) =>
                {
                    if (context.GetBoolValue(ResourceKeys.bchx()))
                    {
                        return ZmReturnMsg.OkMsg(ResourceKeys.ahpr());
                    }
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.bnrp());
                });
                repeat = false;
                // alfg is where the round's tool calls are collected. Each entry carries the call
                // name (ajsv), its id (ajwg) and the raw argument text (alfh), which is the same
                // shape saveFunc produces.
                if (context.ContainsKey(ResourceKeys.alfg()))
                {
                    ZmHashList messages_func = context.GetHashListValue(ResourceKeys.alfg());
                    ZmHashList messages_tool = new ZmHashList();
                    ZmHashList messages_ret = new ZmHashList();
                    foreach (ZmHash mf in messages_func)
                    {
                        string func_name = mf.GetStringValue(ResourceKeys.ajsv());
                        string id = mf.GetStringValue(ResourceKeys.ajwg());
                        string func_ret = mf.GetStringValue(ResourceKeys.alfh());

                        // Reply message for one call. It carries the call name, the id under bcjz
                        // and the alfi value under aler; the content is added below.
                        ZmHash func_info = new ZmHash();
                        func_info.Add(ResourceKeys.ajsv(), func_name);
                        func_info.Add(ResourceKeys.bcjz(), id);
                        func_info.Add(ResourceKeys.aler(), ResourceKeys.alfi());
                        if (functions.ContainsKey(func_name))
                        {
                            // Handlers are looked up by the name the service returned. Each
                            // handler is called with context as both arguments, so it reads its
                            // input from context.
                            CommonInterfaceFunction func_info_func = functions.GetHashValue(func_name).GetValue<CommonInterfaceFunction>(ResourceKeys.awhq());
                            ZmHash func_callback_param = new ZmHash();
                            // Arguments are parsed as JSON only when the raw text contains aiyn;
                            // otherwise the handler gets an empty hash. The value written under
                            // alfh stays in context after the call, and the dispatch handler reads
                            // its bckf name from there.
                            if (StringUtil.Contains(func_ret, ResourceKeys.aiyn()))
                            {
                                func_callback_param = JsonHelper.JsonToHash(func_ret);
                            }
                            context.SetValue(ResourceKeys.alfh(), func_callback_param);
                            ZmReturnMsg content_func = func_info_func(context, context);
                            func_info.Add(ResourceKeys.ajer(), content_func.MsgContent);
                        }
                        else
                        {
                            // An unknown name still yields a reply for that id, with content bcka
                            // followed by the name, so every call in the round gets an answer.
                            func_info.Add(ResourceKeys.ajer(), ResourceKeys.bcka() + func_name);
                        }

                        // Echo of the call itself: its id, type ahvu, the name and the unparsed
                        // argument text. It is collected into messages_tool for the combined
                        // message below.
                        ZmHash message_tool_item = new ZmHash();
                        message_tool_item.Add(ResourceKeys.ajwg(), id);
                        message_tool_item.Add(ResourceKeys.ahqd(), ResourceKeys.ahvu());
                        ZmHash message_tool_item_func = new ZmHash();
                        message_tool_item_func.Add(ResourceKeys.ajsv(), func_name);
                        message_tool_item_func.Add(ResourceKeys.alfh(), func_ret);
                        message_tool_item.Add(ResourceKeys.ahvu(), message_tool_item_func);
                        messages_tool.Add(message_tool_item);

                        messages_ret.Add(func_info);
                    }
                    // When any calls were answered, one message is appended with aler = alhy, the
                    // text held under bckb and the list of echoed calls, followed by the replies
                    // in call order. With two calls the message list grows by three and the loop
                    // sends again.
                    if (messages_ret.Count > 0)
                    {
                        ZmHash message_last2 = new ZmHash();
                        message_last2.Add(ResourceKeys.aler(), ResourceKeys.alhy());
                        string content = context.GetStringValue(ResourceKeys.bckb());
                        message_last2.Add(ResourceKeys.ajer(), content);
                        message_last2.Add(ResourceKeys.alfg(), messages_tool);
                        messages.Add(message_last2);

                        messages.AddRange(messages_ret);
                        repeat = true;
                    }
                    // Removing the list makes the next round start empty, so calls already
                    // answered are not answered again.
                    context.RemoveByKey(ResourceKeys.alfg());
                }
            } while (repeat);
        }
        /// <summary>
        /// Adds a bckc tool whose one required property, bckf, names an entry of registry. Its
        /// handler captures the registry object passed here and forwards the call to that entry's
        /// awhq handler with the same two arguments. A name not in registry gets an OK message
        /// whose content is bnvw + name + bnvx.
        /// </summary>
        private static void AddDispatchFunction(ZmHash funcs, ZmHash registry)
        {
            ZmHash func_parameters = new ZmHash();
            func_parameters.Add(ResourceKeys.ajsv(), ResourceKeys.bckc());
            func_parameters.Add(ResourceKeys.alex(), ResourceKeys.bckd());

            ZmHash func_prop_main = new ZmHash();
            func_prop_main.Add(ResourceKeys.ahqd(), ResourceKeys.akno());
            ZmObjectList func_require = new ZmObjectList();
            ZmHash func_prop_main_other = new ZmHash();

            ZmHash func_prop_main_func = new ZmHash();
            func_prop_main_func.Add(ResourceKeys.ahqd(), ResourceKeys.aizl());
            func_prop_main_func.Add(ResourceKeys.alex(), ResourceKeys.bcke());
            func_prop_main_other.Add(ResourceKeys.bckf(), func_prop_main_func);
            func_require.Add(ResourceKeys.bckf());

            func_prop_main.Add(ResourceKeys.alfb(), func_prop_main_other);
            func_prop_main.Add(ResourceKeys.alfc(), func_require);

            func_parameters.Add(ResourceKeys.alfd(), func_prop_main);

            ZmHash func = new ZmHash();
            func.Add(ResourceKeys.ahvu(), func_parameters);
            CommonInterfaceFunction func_func = (context, ret) =>
            {
                ZmReturnMsg callRetMsg = ZmReturnMsg.OkMsg(ResourceKeys.akle());
                // ret is the context from RunCompletionLoop, where the parsed arguments sit under
                // alfh; the bckf field of that hash is the requested entry name.
                string name = ret.GetHashValue(ResourceKeys.alfh()).GetStringValue(ResourceKeys.bckf());
                if (registry.ContainsKey(name))
                {
                    // The forwarded handler's whole return value is passed back, not just its
                    // content.
                    callRetMsg = registry.GetHashValue(name).GetValue<CommonInterfaceFunction>(ResourceKeys.awhq())(context, ret);
                    return callRetMsg;
                }
                callRetMsg.MsgContent = ResourceKeys.bnvw() + name + ResourceKeys.bnvx();
                return callRetMsg;
            };
            func.Add(ResourceKeys.awhq(), func_func);

            funcs.Add(ResourceKeys.bckc(), func);
        }
        /// <summary>
        /// Chat with the sample tool list that parses the raw stream itself instead of using
        /// RunCompletionLoop. Each round sends temp_messages, gathers text deltas in texts and
        /// payload lines in collected, waits for the finish flag, and answers any tool calls with
        /// one fixed reply before sending again. After the last round, every payload line from
        /// every round is joined with aixa, wrapped in ajzs and apxo, and written to the bcki file.
        /// </summary>
        internal static void RunChatAndSaveOutput()
        {
            ZmStringList collected = new ZmStringList();
            string clientId = ResourceKeys.bcjo();
            string clientSecret = ResourceKeys.bcjp();
            ZmHash request = new ZmHash();

            ZmHashList temp_messages = new ZmHashList();
            ZmHash temp_hash = new ZmHash();
            temp_hash.Add(ResourceKeys.aler(), ResourceKeys.ales());
            string systemText = ResourceKeys.alet();
            temp_hash.Add(ResourceKeys.ajer(), ResourceKeys.aleu() + systemText + ResourceKeys.bcjq());
            temp_messages.Add(temp_hash);

            ZmHash options = new ZmHash();
            ZmHashList tools = BuildSampleTools();
            options.Add(ResourceKeys.alfe(), tools);
            request.Add(ResourceKeys.bckg(), temp_messages);
            string prompt = ResourceKeys.alff();
            string promptTail = ResourceKeys.bckh();
            request.Add(ResourceKeys.aqxb(), prompt);
            request.Add(ResourceKeys.aniv(), promptTail);

            deepseekConnector AIApi = new deepseekConnector();
            AIApi.ConnectorName = ResourceKeys.bcjr();
            AIApi.ClientId = clientId;
            AIApi.ClientSecret = clientSecret;
            AIApi.SubKey = clientId;
            AIApi.ModelName = ResourceKeys.bcjs();

            bool repeat;
            do
            {
                // A fresh result hash is created each round, so tool calls gathered in one round
                // are not read again in the next.
                ZmReturnMsg result = ZmReturnMsg.OkMsg(ResourceKeys.akle());
                bool finished = false;
                ZmStringList texts = new ZmStringList();
                AIApi.completionsCore(temp_messages, prompt, options, true, result, (contextcp, ret) =>
                {
                    if (ret.IsStatusOk())
                    {
                        string content_ret = HttpUtil.GetResponseString(ret);
                        _ = content_ret.Length;
                        // A chunk whose trimmed text starts with bnvt has its first six characters
                        // cut off to give the payload.
                        if (content_ret.Trim().StartsWith(ResourceKeys.bnvt()))
                        {
                            string content_ret_text = content_ret.Substring(6);
                            // A payload equal to bnvh, or a whole chunk equal to it, makes the
                            // callback return an error message instead of storing anything.
                            if (content_ret_text == ResourceKeys.bnvh())
                            {
                                return ZmReturnMsg.ErrorMsg(ResourceKeys.aifr());
                            }
                            string line = content_ret_text.Trim();
                            // ProcessRetLine receives contextcp, so partial tool calls and the
                            // finished alfg list are kept in that hash. Text deltas go to texts
                            // through the inner callback.
                            ProcessRetLine(contextcp, line, (context2, value) =>
                            {
                                texts.Add(value.GetStringValue(ResourceKeys.ajer()));
                                return ZmReturnMsg.OkMsg(ResourceKeys.akle());
                            });
                            // The trimmed payload is stored whether or not it contained text, so
                            // the saved file keeps every chunk.
                            collected.Add(line);
                        }
                        else if (content_ret == ResourceKeys.bnvh())
                        {
                            return ZmReturnMsg.ErrorMsg(ResourceKeys.aifr());
                        }
                    }
                    else if (ret.MsgStatus == ResourceKeys.bnvu())
                    {
                        // Status bnvu marks the end of the stream for this round; finished is
                        // captured by the wait check below.
                        finished = true;
                    }
                    return ZmReturnMsg.OkMsg(ResourceKeys.akle());
                });
                // The check reads the captured finished variable, so a separate OK hash is passed
                // as the wait context.
                ZmThread.sleepWhileNotOk(2, 300, ZmReturnMsg.OkMsg(ResourceKeys.ahpr()), (contextcp, ret) =>
                {
                    if (finished)
                    {
                        return ZmReturnMsg.OkMsg(ResourceKeys.ahpr());
                    }
                    return ZmReturnMsg.ErrorMsg(ResourceKeys.bnrp());
                });
                repeat = false;
                // Tool calls are looked up in result, the hash passed to completionsCore as
                // context, while ProcessRetLine wrote them to contextcp.
                if (result.ContainsKey(ResourceKeys.alfg()))
                {
                    ZmHashList messages_func = result.GetHashListValue(ResourceKeys.alfg());
                    ZmHashList messages_tool = new ZmHashList();
                    ZmHashList messages_ret = new ZmHashList();
                    foreach (ZmHash mf in messages_func)
                    {
                        string func_name = mf.GetStringValue(ResourceKeys.ajsv());
                        string id = mf.GetStringValue(ResourceKeys.ajwg());

                        ZmHash func_info = new ZmHash();
                        func_info.Add(ResourceKeys.ajsv(), func_name);
                        func_info.Add(ResourceKeys.bcjz(), id);
                        func_info.Add(ResourceKeys.aler(), ResourceKeys.alfi());
                        // Every call gets the same reply, whatever its name or arguments: the JSON
                        // of alfj = 25 and alfk = alfl.
                        ZmHash func_result = new ZmHash();
                        func_result.Add(ResourceKeys.alfj(), 25);
                        func_result.Add(ResourceKeys.alfk(), ResourceKeys.alfl());
                        func_info.Add(ResourceKeys.ajer(), JsonHelper.HashToJson(func_result));

                        ZmHash message_tool_item = new ZmHash();
                        message_tool_item.Add(ResourceKeys.ajwg(), id);
                        message_tool_item.Add(ResourceKeys.ahqd(), ResourceKeys.ahvu());
                        ZmHash message_tool_item_func = new ZmHash();
                        message_tool_item_func.Add(ResourceKeys.ajsv(), func_name);
                        message_tool_item_func.Add(ResourceKeys.alfh(), mf.GetStringValue(ResourceKeys.alfh()));
                        message_tool_item.Add(ResourceKeys.ahvu(), message_tool_item_func);
                        messages_tool.Add(message_tool_item);
                        messages_ret.Add(func_info);
                    }
                    if (messages_ret.Count > 0)
                    {
                        ZmHash message_last2 = new ZmHash();
                        message_last2.Add(ResourceKeys.aler(), ResourceKeys.alhy());
                        // The combined message's content is this round's text deltas joined with
                        // ahpr; the list then gets one reply per call after it.
                        message_last2.Add(ResourceKeys.ajer(), texts.Join(ResourceKeys.ahpr()));
                        message_last2.Add(ResourceKeys.alfg(), messages_tool);
                        temp_messages.Add(message_last2);
                        temp_messages.AddRange(messages_ret);
                        repeat = true;
                    }
                }
            } while (repeat);

            // collected holds all rounds' payload lines in order, and the ajzs and apxo pieces
            // wrap the joined text.
            string content = collected.Join(ResourceKeys.aixa());
            string result_hash = ResourceKeys.ajzs() + content + ResourceKeys.apxo();
            File.WriteAllText(ResourceKeys.bcki(), result_hash);
        }
        /// <summary>
        /// Returns a one-element tool list already in the {ahqd: ahvu, ahvu: definition} shape that
        /// RunCompletionLoop builds. The definition matches AddSampleFunction's alew tool field for
        /// field but has no awhq handler, so the methods using it answer calls themselves.
        /// </summary>
        private static ZmHashList BuildSampleTools()
        {
            ZmHashList tools = new ZmHashList();
            ZmHash tool_item = new ZmHash();
            tool_item.Add(ResourceKeys.ahqd(), ResourceKeys.ahvu());
            ZmHash func_parameters = new ZmHash();
            func_parameters.Add(ResourceKeys.ajsv(), ResourceKeys.alew());
            func_parameters.Add(ResourceKeys.alex(), ResourceKeys.aley());
            ZmHash func_prop_main = new ZmHash();
            func_prop_main.Add(ResourceKeys.ahqd(), ResourceKeys.akno());
            ZmObjectList func_require = new ZmObjectList();
            ZmHash func_prop_main_other = new ZmHash();
            ZmHash func_prop_main_func = new ZmHash();
            func_prop_main_func.Add(ResourceKeys.ahqd(), ResourceKeys.aizl());
            func_prop_main_func.Add(ResourceKeys.alex(), ResourceKeys.alez());
            func_prop_main_other.Add(ResourceKeys.alfa(), func_prop_main_func);
            func_require.Add(ResourceKeys.alfa());
            func_prop_main.Add(ResourceKeys.alfb(), func_prop_main_other);
            func_prop_main.Add(ResourceKeys.alfc(), func_require);
            func_parameters.Add(ResourceKeys.alfd(), func_prop_main);
            tool_item.Add(ResourceKeys.ahvu(), func_parameters);
            tools.Add(tool_item);
            return tools;
        }

        /// <summary>
        /// Replays a stream saved by RunChatCompletionOnce, which writes the bckj file that this
        /// method reads back with JsonHelper.ParseHashList. Each element is turned back into JSON
        /// and fed to ProcessRetLine with one shared context. The text is concatenated, and the
        /// JSON of the gathered alfg calls is appended after bckk. A call still pending when the
        /// data ends, with no alfg finish reason after it, is not in that list.
        /// </summary>
        private static void testJsonRetStream()
        {
            string temp_retnjsonstr = File.ReadAllText(ResourceKeys.bckj(), System.Text.Encoding.UTF8);
            ZmReturnMsg context = new ZmReturnMsg();
            ZmHashList temp_hashlist = JsonHelper.ParseHashList(temp_retnjsonstr);

            string allConvert = ResourceKeys.ahpr();
            foreach (ZmHash hash in temp_hashlist)
            {
                string line = JsonHelper.HashToJson(hash);
                ProcessRetLine(context, line, (contextcp, value) =>
                {
                    string content_text = value.GetStringValue(ResourceKeys.ajer());
                    allConvert = allConvert + content_text;
                    return ZmReturnMsg.OkMsg(ResourceKeys.akle());
                });
            }
            ZmHashList functionHashList = context.GetHashListValue(ResourceKeys.alfg());
            allConvert = allConvert + ResourceKeys.bckk() + JsonHelper.HashListToJson(functionHashList);

            _ = allConvert;
        }

        /// <summary>
        /// Handles one streamed JSON chunk. For each entry in its bckl list, it sends any text
        /// delta to callbackText and merges tool-call fragments into context: bckp holds the
        /// pending call id, bckq its name, bcko the arguments so far, and alfg the finished calls.
        /// A fragment with an id starts a new call and flushes the previous one, argument text is
        /// appended to the pending call, and a finish reason equal to alfg flushes the last one.
        /// Example: id a with args p1, then args p2, then finish alfg gives one entry for a with
        /// arguments p1p2.
        /// </summary>
        public static void ProcessRetLine(ZmReturnMsg context, string line, CommonInterfaceFunction callbackText)
        {
            ZmHashList choices = JsonHelper.JsonToHash(line).GetHashListValue(ResourceKeys.bckl());
            if (choices.CountItems() > 0)
            {
                foreach (ZmHash item in choices)
                {
                    ZmHash item_delta = item.GetHashValue(ResourceKeys.bckm());
                    string delta_content = item_delta.GetStringValue(ResourceKeys.ajer());
                    string item_finish_reason = item.GetStringValue(ResourceKeys.bckn());
                    // Text is forwarded only when non-empty, wrapped in a new OK message under
                    // ajer; context is passed through as the callback's first argument.
                    if (!string.IsNullOrEmpty(delta_content))
                    {
                        ZmReturnMsg context_ret = ZmReturnMsg.OkMsg(ResourceKeys.akle());
                        context_ret.Add(ResourceKeys.ajer(), delta_content);
                        callbackText(context, context_ret);
                    }
                    ZmHashList items_delta_funclist = item_delta.GetHashListValue(ResourceKeys.alfg());
                    if (items_delta_funclist.CountItems() > 0)
                    {
                        foreach (ZmHash funcitem in items_delta_funclist)
                        {
                            funcitem.GetIntValue(ResourceKeys.aqcn());
                            string funcitem_id = funcitem.GetStringValue(ResourceKeys.ajwg());
                            ZmHash items_delta_funclist_function = funcitem.GetHashValue(ResourceKeys.ahvu());

                            // prev_args is read before a possible flush, so at this point it may
                            // still hold the previous call's arguments.
                            string prev_args = context.GetStringValue(ResourceKeys.bcko());
                            if (!string.IsNullOrEmpty(funcitem_id))
                            {
                                string prev_funcitem = context.GetStringValue(ResourceKeys.bckp());
                                // A new id while another call is pending means that call is
                                // complete, so saveFunc stores it and clears the pending keys.
                                if (!string.IsNullOrEmpty(prev_funcitem))
                                {
                                    saveFunc(context, prev_funcitem);
                                    // Re-read after the flush because saveFunc reset bcko; without
                                    // this, the previous call's arguments would be prefixed to the
                                    // new call's.
                                    prev_args = context.GetStringValue(ResourceKeys.bcko());
                                }

                                string funcitem_name = items_delta_funclist_function.GetStringValue(ResourceKeys.ajsv());

                                // The new id and name become the pending call, whose argument text
                                // arrives in this fragment and later ones.
                                context.SetValue(ResourceKeys.bckp(), funcitem_id);
                                context.SetValue(ResourceKeys.bckq(), funcitem_name);
                            }

                            string funcitem_ret = items_delta_funclist_function.GetStringValue(ResourceKeys.alfh());
                            // Fragments without argument text leave bcko unchanged; non-empty text
                            // is appended in arrival order.
                            if (!string.IsNullOrEmpty(funcitem_ret))
                            {
                                prev_args = prev_args + funcitem_ret;
                                context.SetValue(ResourceKeys.bcko(), prev_args);
                            }
                        }
                    }

                    // A finish reason of alfg closes the last pending call, since no further id
                    // will arrive to trigger the flush above.
                    if (item_finish_reason == ResourceKeys.alfg())
                    {
                        string prev_funcitem = context.GetStringValue(ResourceKeys.bckp());
                        if (!string.IsNullOrEmpty(prev_funcitem))
                        {
                            saveFunc(context, prev_funcitem);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves the pending call from the bckp, bckq and bcko keys into the alfg list. A call is
        /// stored only if it has a name, with the name under ajsv, the accumulated arguments under
        /// alfh and funcId under ajwg. The list is written back with SetValue, so the key holds it
        /// after the first save. The three pending keys are reset to ahpr whether or not anything
        /// was stored.
        /// </summary>
        private static void saveFunc(ZmReturnMsg context, string funcId)
        {
            ZmHashList funcstmp = context.GetHashListValue(ResourceKeys.alfg());
            string args = context.GetStringValue(ResourceKeys.bcko());
            string name = context.GetStringValue(ResourceKeys.bckq());
            if (!string.IsNullOrEmpty(name))
            {
                ZmHash func = new ZmHash();
                func.Add(ResourceKeys.ajsv(), name);
                func.Add(ResourceKeys.alfh(), args);
                func.Add(ResourceKeys.ajwg(), funcId);
                funcstmp.Add(func);
                context.SetValue(ResourceKeys.alfg(), funcstmp);
            }

            context.SetValue(ResourceKeys.bckp(), ResourceKeys.ahpr());
            context.SetValue(ResourceKeys.bckq(), ResourceKeys.ahpr());
            context.SetValue(ResourceKeys.bcko(), ResourceKeys.ahpr());
        }

        /// <summary>
        /// One request with the sample tool list and no tool-call handling. Each payload line is
        /// stored as received. After the finish flag, the lines are joined with aixa between ajzs
        /// and apxo and written to bckj, the file testJsonRetStream reads back.
        /// </summary>
        internal static void RunChatCompletionOnce()
        {
            string clientId = ResourceKeys.bcjo();
            string clientSecret = ResourceKeys.bcjp();
            ZmHash request = new ZmHash();

            ZmHashList temp_messages = new ZmHashList();
            ZmHash temp_hash = new ZmHash();
            temp_hash.Add(ResourceKeys.aler(), ResourceKeys.ales());
            string systemText = ResourceKeys.alet();
            temp_hash.Add(ResourceKeys.ajer(), ResourceKeys.aleu() + systemText + ResourceKeys.bcjq());
            temp_messages.Add(temp_hash);

            ZmHash options = new ZmHash();
            ZmHashList tools = BuildSampleTools();
            options.Add(ResourceKeys.alfe(), tools);
            request.Add(ResourceKeys.bckg(), temp_messages);
            string prompt = ResourceKeys.alff();
            string promptTail = ResourceKeys.bckh();
            request.Add(ResourceKeys.aqxb(), prompt);
            request.Add(ResourceKeys.aniv(), promptTail);

            deepseekConnector AIApi = new deepseekConnector();
            AIApi.ConnectorName = ResourceKeys.bcjr();
            AIApi.ClientId = clientId;
            AIApi.ClientSecret = clientSecret;
            AIApi.SubKey = clientId;
            AIApi.ModelName = ResourceKeys.bcjs();

            ZmReturnMsg result = ZmReturnMsg.OkMsg(ResourceKeys.akle());
            string content = ResourceKeys.ahpr();
            bool finished = false;
            ZmStringList messagesStr = new ZmStringList();
            AIApi.completionsCore(temp_messages, prompt, options, true, result, (contextcp, ret) =>
            {
                if (ret.IsStatusOk())
                {
                    string content_ret = HttpUtil.GetResponseString(ret);
                    _ = content_ret.Length;
                    if (content_ret.Trim().StartsWith(ResourceKeys.bnvt()))
                    {
                        // Same six-character cut as in RunChatAndSaveOutput; the payload is stored
                        // untrimmed and unparsed.
                        string content_ret_text = content_ret.Substring(6);
                        if (content_ret_text == ResourceKeys.bnvh())
                        {
                            return ZmReturnMsg.ErrorMsg(ResourceKeys.aifr());
                        }
                        messagesStr.Add(content_ret_text);
                    }
                    else if (content_ret == ResourceKeys.bnvh())
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.aifr());
                    }
                }
                else if (ret.MsgStatus == ResourceKeys.bnvu())
                {
                    finished = true;
                }
                return ZmReturnMsg.OkMsg(ResourceKeys.akle());
            });
            ZmReturnMsg waitMsg = ZmReturnMsg.OkMsg(ResourceKeys.ahpr());
            ZmThread.sleepWhileNotOk(2, 300, waitMsg, (contextcp, ret) =>
            {
                if (finished)
                {
                    return ZmReturnMsg.OkMsg(ResourceKeys.ahpr());
                }
                return ZmReturnMsg.ErrorMsg(ResourceKeys.bnrp());
            });
            // The lines are joined only after the wait returns, in the order the callback received
            // them.
            content = messagesStr.Join(ResourceKeys.aixa());
            string result_hash = ResourceKeys.ajzs() + content + ResourceKeys.apxo();
            File.WriteAllText(ResourceKeys.bckj(), result_hash);
        }

        /// <summary>
        /// Single request with a different first message (bckr) and prompt (bcks), passing the
        /// empty auth hash as options, so no tool list is sent. Payload lines are gathered, the
        /// method blocks on the same wait as the others, and the wrapped result goes to the bckt
        /// file.
        /// </summary>
        public static void deepseekTestAsync()
        {
            string clientId = ResourceKeys.bcjo();
            string clientSecret = ResourceKeys.bcjp();
            ZmHash request = new ZmHash();

            ZmHashList temp_messages = new ZmHashList();
            ZmHash temp_hash = new ZmHash();
            temp_hash.Add(ResourceKeys.aler(), ResourceKeys.ales());
            temp_hash.Add(ResourceKeys.ajer(), ResourceKeys.bckr());
            temp_messages.Add(temp_hash);
            request.Add(ResourceKeys.bckg(), temp_messages);
            string prompt = ResourceKeys.bcks();
            string promptTail = ResourceKeys.bckh();
            request.Add(ResourceKeys.aqxb(), prompt);
            request.Add(ResourceKeys.aniv(), promptTail);

            deepseekConnector AIApi = new deepseekConnector();
            AIApi.ConnectorName = ResourceKeys.bcjr();
            AIApi.ClientId = clientId;
            AIApi.ClientSecret = clientSecret;
            AIApi.SubKey = clientId;
            AIApi.ModelName = ResourceKeys.bcjs();

            ZmReturnMsg result = ZmReturnMsg.OkMsg(ResourceKeys.akle());
            ZmHash auth = new ZmHash();
            string content = ResourceKeys.ahpr();
            bool finished = false;
            ZmStringList messages = new ZmStringList();
            AIApi.completionsCore(temp_messages, prompt, auth, true, result, (contextcp, ret) =>
            {
                if (ret.IsStatusOk())
                {
                    string content1 = HttpUtil.GetResponseString(ret);
                    _ = content1.Length;
                    if (content1.Trim().StartsWith(ResourceKeys.bnvt()))
                    {
                        string content_text = content1.Substring(6);
                        if (content_text == ResourceKeys.bnvh())
                        {
                            return ZmReturnMsg.ErrorMsg(ResourceKeys.aifr());
                        }

                        messages.Add(content_text);
                    }
                    else if (content1 == ResourceKeys.bnvh())
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.aifr());
                    }

                }
                else if (ret.MsgStatus == ResourceKeys.bnvu())
                {
                    finished = true;
                }

                return ZmReturnMsg.OkMsg(ResourceKeys.akle());
            });
            ZmReturnMsg waitMsg = ZmReturnMsg.OkMsg(ResourceKeys.ahpr());
            ZmThread.sleepWhileNotOk(2, 300, waitMsg, (contextcp, ret) =>
            {
                if (finished)
                {
                    return ZmReturnMsg.OkMsg(ResourceKeys.ahpr());
                }
                return ZmReturnMsg.ErrorMsg(ResourceKeys.bnrp());
            });

            content = messages.Join(ResourceKeys.aixa());
            string result_hash = ResourceKeys.ajzs() + content + ResourceKeys.apxo();

            File.WriteAllText(ResourceKeys.bckt(), result_hash);
        }

        /// <summary>
        /// Same single-round flow through baiduBceConnector, with the sample tool list as options.
        /// Before the request, a cache entry built from cacheContent and the value 720000 is
        /// registered on the connector under bcla with SetCacheSelfKey, also given 720000. The
        /// wrapped payload lines go to the bclb file.
        /// </summary>
        internal static void RunBaiduChatTest()
        {
            string clientId = ResourceKeys.bcku();
            string clientSecret = ResourceKeys.bckv();
            string cacheContent = ResourceKeys.bckw();
            string.Concat(ResourceKeys.bckx(), cacheContent);
            ZmHash request = new ZmHash();

            ZmHashList temp_messages = new ZmHashList();
            ZmHash temp_hash = new ZmHash();
            temp_hash.Add(ResourceKeys.aler(), ResourceKeys.ales());
            string systemText = ResourceKeys.alet();
            temp_hash.Add(ResourceKeys.ajer(), ResourceKeys.aleu() + systemText + ResourceKeys.bcjq());
            temp_messages.Add(temp_hash);

            ZmHash options = new ZmHash();
            ZmHashList tools = BuildSampleTools();
            options.Add(ResourceKeys.alfe(), tools);
            request.Add(ResourceKeys.bckg(), temp_messages);
            string prompt = ResourceKeys.alff();
            string promptTail = ResourceKeys.bckh();
            request.Add(ResourceKeys.aqxb(), prompt);
            request.Add(ResourceKeys.aniv(), promptTail);

            baiduBceConnector BaiduConn = new baiduBceConnector
            {
                ConnectorName = ResourceKeys.bcky(),
                ClientId = clientId,
                ClientSecret = clientSecret,
                SubKey = clientId,
                ModelName = ResourceKeys.alii(),
            };
            ZmHash cache_info = new ZmHash();
            cache_info.Add(ResourceKeys.azmm(), cacheContent);
            cache_info.Add(ResourceKeys.bckz(), 720000);

            BaiduConn.SetCacheSelfKey(ResourceKeys.bcla(), cache_info, 720000);

            ZmReturnMsg result = ZmReturnMsg.OkMsg(ResourceKeys.akle());
            string content = ResourceKeys.ahpr();
            bool finished = false;
            ZmStringList collected = new ZmStringList();
            BaiduConn.completionsCore(temp_messages, prompt, options, true, result, (contextcp, ret) =>
            {
                if (ret.IsStatusOk())
                {
                    string content_ret = HttpUtil.GetResponseString(ret);
                    _ = content_ret.Length;
                    if (content_ret.Trim().StartsWith(ResourceKeys.bnvt()))
                    {
                        string content_text = content_ret.Substring(6);
                        if (content_text == ResourceKeys.bnvh())
                        {
                            return ZmReturnMsg.ErrorMsg(ResourceKeys.aifr());
                        }
                        collected.Add(content_text);
                    }
                    else if (content_ret == ResourceKeys.bnvh())
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.aifr());
                    }
                }
                else if (ret.MsgStatus == ResourceKeys.bnvu())
                {
                    finished = true;
                }
                return ZmReturnMsg.OkMsg(ResourceKeys.akle());
            });
            ZmReturnMsg waitMsg = ZmReturnMsg.OkMsg(ResourceKeys.ahpr());
            ZmThread.sleepWhileNotOk(2, 300, waitMsg, (contextcp, ret) =>
            {
                if (finished)
                {
                    return ZmReturnMsg.OkMsg(ResourceKeys.ahpr());
                }
                return ZmReturnMsg.ErrorMsg(ResourceKeys.bnrp());
            });
            content = collected.Join(ResourceKeys.aixa());
            string result_hash = ResourceKeys.ajzs() + content + ResourceKeys.apxo();
            File.WriteAllText(ResourceKeys.bclb(), result_hash);
        }

        /// <summary>
        /// Variant of RunBaiduChatTest with bckr content and the bcks prompt. Here cache_info
        /// itself is passed as the options hash, so its azmm and bckz entries go where the tool
        /// list would otherwise be. Output goes to the bclc file.
        /// </summary>
        public static void BaidubceTestAsync()
        {
            string clientId = ResourceKeys.bcku();
            string clientSecret = ResourceKeys.bckv();
            string cacheContent = ResourceKeys.bckw();
            string.Concat(ResourceKeys.bckx(), cacheContent);
            ZmHash request = new ZmHash();

            ZmHashList temp_messages = new ZmHashList();
            ZmHash temp_hash = new ZmHash();
            temp_hash.Add(ResourceKeys.aler(), ResourceKeys.ales());
            temp_hash.Add(ResourceKeys.ajer(), ResourceKeys.bckr());
            temp_messages.Add(temp_hash);
            request.Add(ResourceKeys.bckg(), temp_messages);
            string prompt = ResourceKeys.bcks();
            string promptTail = ResourceKeys.bckh();
            request.Add(ResourceKeys.aqxb(), prompt);
            request.Add(ResourceKeys.aniv(), promptTail);

            baiduBceConnector BaiduConn = new baiduBceConnector
            {
                ConnectorName = ResourceKeys.bcky(),
                ClientId = clientId,
                ClientSecret = clientSecret,
                SubKey = clientId,
                ModelName = ResourceKeys.alii(),
            };
            ZmHash cache_info = new ZmHash();
            cache_info.Add(ResourceKeys.azmm(), cacheContent);
            cache_info.Add(ResourceKeys.bckz(), 720000);

            BaiduConn.SetCacheSelfKey(ResourceKeys.bcla(), cache_info, 720000);

            ZmReturnMsg result = ZmReturnMsg.OkMsg(ResourceKeys.akle());
            string content1 = ResourceKeys.ahpr();
            bool finished = false;
            ZmStringList StringList = new ZmStringList();
            BaiduConn.completionsCore(temp_messages, prompt, cache_info, true, result, (contextcp, ret) =>
            {
                if (ret.IsStatusOk())
                {
                    string content = HttpUtil.GetResponseString(ret);
                    _ = content.Length;
                    if (content.Trim().StartsWith(ResourceKeys.bnvt()))
                    {
                        string content_text = content.Substring(6);
                        if (content_text == ResourceKeys.bnvh())
                        {
                            return ZmReturnMsg.ErrorMsg(ResourceKeys.aifr());
                        }

                        StringList.Add(content_text);
                    }
                    else if (content == ResourceKeys.bnvh())
                    {
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.aifr());
                    }

                }
                else if (ret.MsgStatus == ResourceKeys.bnvu())
                {
                    finished = true;
                }

                return ZmReturnMsg.OkMsg(ResourceKeys.akle());
            });
            ZmReturnMsg waitMsg = ZmReturnMsg.OkMsg(ResourceKeys.ahpr());
            ZmThread.sleepWhileNotOk(2, 300, waitMsg, (contextcp, ret) =>
            {
                if (finished)
                {
                    return ZmReturnMsg.OkMsg(ResourceKeys.ahpr());
                }
                return ZmReturnMsg.ErrorMsg(ResourceKeys.bnrp());
            });

            content1 = StringList.Join(ResourceKeys.aixa());
            string result_hash = ResourceKeys.ajzs() + content1 + ResourceKeys.apxo();

            File.WriteAllText(ResourceKeys.bclc(), result_hash);
        }

        /// <summary>
        /// Builds a URL by concatenating bcld, the client id, bcle and the client secret, then
        /// posts an empty JSON body. On an OK response whose aklf field is empty, it reads the akiu
        /// string and the akli integer from the parsed body.
        /// </summary>
        private static void RequestBaiduToken()
        {
            string clientId = ResourceKeys.bcku();
            string clientSecret = ResourceKeys.bckv();
            string url = ResourceKeys.bcld() + clientId + ResourceKeys.bcle() + clientSecret;
            ZmReturnMsg newHash = HttpUtil.RequestByConfig(HttpUtil.BuildJsonPostConfig(url, new ZmHash(), new ZmHash()));
            if (newHash.IsStatusOk())
            {
                ZmHash responseJsonHash = HttpUtil.GetResponseJsonHash(newHash);
                if (StringUtil.IsNullOrEmpty(responseJsonHash.GetStringValue(ResourceKeys.aklf())))
                {
                    responseJsonHash.GetStringValue(ResourceKeys.akiu());
                    responseJsonHash.GetIntValue(ResourceKeys.akli());
                }
            }
        }
        /// <summary>
        /// Posts the request hash (message list under bckg, prompt under aqxb, tail under aniv) to
        /// bckx followed by cacheContent. answer starts as the client id and is replaced by the
        /// angr field only when the call is OK and the response's akkf field is empty.
        /// </summary>
        private static void RequestBaiduChat()
        {
            string clientId = ResourceKeys.bcku();
            string cacheContent = ResourceKeys.bckw();
            string url = ResourceKeys.bckx() + cacheContent;
            string answer = clientId;
            ZmHash request = new ZmHash();
            ZmHashList temp_messages = new ZmHashList();
            ZmHash temp_hash = new ZmHash();
            temp_hash.Add(ResourceKeys.aler(), ResourceKeys.ales());
            temp_hash.Add(ResourceKeys.ajer(), ResourceKeys.bclf());
            temp_messages.Add(temp_hash);
            request.Add(ResourceKeys.bckg(), temp_messages);
            string prompt = ResourceKeys.bcks();
            string promptTail = ResourceKeys.bckh();
            request.Add(ResourceKeys.aqxb(), prompt);
            request.Add(ResourceKeys.aniv(), promptTail);
            ZmReturnMsg newHash = HttpUtil.RequestByConfig(HttpUtil.BuildJsonPostConfig(url, new ZmHash(), request));
            if (newHash.IsStatusOk())
            {
                ZmHash responseJsonHash = HttpUtil.GetResponseJsonHash(newHash);
                if (StringUtil.IsNullOrEmpty(responseJsonHash.GetStringValue(ResourceKeys.akkf())))
                {
                    answer = responseJsonHash.GetStringValue(ResourceKeys.angr());
                }
            }
        }
        /// <summary>
        /// Runs an external process through ZmUtil.execProcess with the bclg file name, the bclh
        /// command and an empty argument list; the returned integer is then combined with the
        /// joined arguments into a string.
        /// </summary>
        private static void RunExternalProcess()
        {
            string filename = ResourceKeys.bclg();
            string cmd = ResourceKeys.bclh();

            ZmStringList argsList = new ZmStringList();
            int ret = ZmUtil.execProcess(filename, cmd, argsList);
            string.Concat(argsList.Join(ResourceKeys.aizp()), ret.ToString());
        }

        internal static void DoNothingInternal()
        {
        }
        private static void CallDoNothing()
        {
            DoNothingInternal();
        }

        /// <summary>
        /// Reads (table, column) rows from the bcli query and assigns each column a type: name
        /// rules first, then ResolveColumnType for the rest. The results are grouped per table and
        /// written as two text blocks. sbTables gets one line per table. sbColumns gets a header
        /// line per table, one line per column as type + bcls + name + bclt, and a closing ahoy
        /// line.
        /// </summary>
        private static void CollectColumnTypes()
        {
            DataTable dt = LoadGenData.SelectSql(ResourceKeys.bcli());
            Dictionary<string, Dictionary<string, string>> tables = new Dictionary<string, Dictionary<string, string>>();
            foreach (DataRow row in dt.Rows)
            {
                string tbName = DbUtil.GetRowStringValue(row, ResourceKeys.bbht());
                string colName = DbUtil.GetRowStringValue(row, ResourceKeys.aqab());
                // bbku is the fallback type, and ResolveColumnType checks for this value to know
                // that no rule has matched yet.
                string colType = ResourceKeys.bbku();
                // Rules are tried in order and the first match wins, so a column name matching
                // several suffixes gets the type of the earliest rule.
                if (colName == ResourceKeys.ajwq() || colName.EndsWith(ResourceKeys.bclj()) || colName.EndsWith(ResourceKeys.bclk()))
                {
                    colType = ResourceKeys.ajwq();
                }
                else if (colName.EndsWith(ResourceKeys.ares()))
                {
                    colType = ResourceKeys.ahwr();
                }
                else if (colName == ResourceKeys.bcll() || colName.EndsWith(ResourceKeys.bclm()) || colName.EndsWith(ResourceKeys.bcln()))
                {
                    colType = ResourceKeys.akfr();
                }
                else if (colName == ResourceKeys.ajvd() || colName.EndsWith(ResourceKeys.bclo()) || colName.EndsWith(ResourceKeys.bclp()))
                {
                    colType = ResourceKeys.ajvd();
                }
                else
                {
                    ResolveColumnType(tbName, colName, ref colType);
                }
                // Adding the same column twice for one table throws ArgumentException from
                // Dictionary.Add, so the query must not return duplicate pairs.
                if (tables.ContainsKey(tbName))
                {
                    tables[tbName].Add(colName, colType);
                }
                else
                {
                    Dictionary<string, string> columns = new Dictionary<string, string>();
                    columns.Add(colName, colType);
                    tables.Add(tbName, columns);
                }
            }
            StringBuilder sbColumns = new StringBuilder();
            StringBuilder sbTables = new StringBuilder();
            foreach (string tbName in tables.Keys)
            {
                sbTables.AppendLine(ResourceKeys.bbup() + tbName + ResourceKeys.aybv() + tbName + ResourceKeys.awkn());
                sbColumns.AppendLine(ResourceKeys.bclq() + tbName + ResourceKeys.bclr());
                Dictionary<string, string> columns = tables[tbName];
                foreach (string colName in columns.Keys)
                {
                    string colType = columns[colName];
                    sbColumns.AppendLine(colType + ResourceKeys.bcls() + colName + ResourceKeys.bclt());
                }
                sbColumns.AppendLine(ResourceKeys.ahoy());
            }
            sbColumns.ToString();
            sbTables.ToString();
        }
        /// <summary>
        /// Looks at stored values of the column, fetched with SQL built from the column and table
        /// names. The first non-empty value containing AppEnvironment.SplitClassScript sets azlx;
        /// otherwise one containing SplitMethodScript sets azlw. Within a row the class check comes
        /// first. If no row matched, or the query returned nothing, ResolveDefaultColumnType
        /// decides.
        /// </summary>
        private static void ResolveColumnType(string tbName, string colName, ref string colType)
        {
            DataTable dt = LoadGenData.SelectSql(ResourceKeys.aknf() + colName + ResourceKeys.bclu() + tbName + ResourceKeys.aknd() + colName + ResourceKeys.bclv());
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    string value = DbUtil.GetRowStringValue(row, ResourceKeys.aqab());
                    if (!StringUtil.IsNullOrEmpty(value))
                    {
                        if (value.Contains(AppEnvironment.SplitClassScript))
                        {
                            colType = ResourceKeys.azlx();
                            break;
                        }
                        if (value.Contains(AppEnvironment.SplitMethodScript))
                        {
                            colType = ResourceKeys.azlw();
                            break;
                        }
                    }
                }
                // colType still equal to bbku means no row matched; this relies on the caller
                // passing bbku in.
                if (colType == ResourceKeys.bbku())
                {
                    ResolveDefaultColumnType(tbName, colName, ref colType);
                    return;
                }
            }
            else
            {
                ResolveDefaultColumnType(tbName, colName, ref colType);
            }
        }
        /// <summary>
        /// Final fallback: a name ending in ajvb gets type ajvb and anything else gets bbku,
        /// overwriting whatever colType held.
        /// </summary>
        private static void ResolveDefaultColumnType(string tbName, string colName, ref string colType)
        {
            if (colName.EndsWith(ResourceKeys.ajvb()))
            {
                colType = ResourceKeys.ajvb();
                return;
            }
            colType = ResourceKeys.bbku();
        }
        /// <summary>
        /// Reads the bclw file as UTF-8. For each match of the bclx pattern it writes one line with
        /// the named group bbon inserted three times between the bcly, bclz, bcma and bcmb pieces.
        /// </summary>
        private static void ExtractRegexMatches()
        {
            string content = File.ReadAllText(ResourceKeys.bclw(), System.Text.Encoding.UTF8);
            Regex re = new Regex(ResourceKeys.bclx(), RegexOptions.None);
            MatchCollection matches = re.Matches(content);
            StringBuilder sb = new StringBuilder();
            foreach (Match match in matches)
            {
                string value = match.Groups[ResourceKeys.bbon()].Value;
                sb.AppendLine(ResourceKeys.bcly() + value + ResourceKeys.bclz() + value + ResourceKeys.bcma() + value + ResourceKeys.bcmb());
            }
            sb.ToString();
        }
        /// <summary>
        /// Indexes files under bcmc by base name with CollectFiles, then looks up a file for each
        /// name in types. fileMap[typeName] throws KeyNotFoundException for a name that has no
        /// file.
        /// </summary>
        private static void CompareFlowModels()
        {
            List<string> files = new List<string>();
            Dictionary<string, string> fileMap = new Dictionary<string, string>();
            CollectFiles(ResourceKeys.bcmc(), fileMap);
            Dictionary<string, Type> types = new Dictionary<string, Type>();
            foreach (string key in FlowModelRegister.Instance.models.Keys)
            {
                _ = key == ResourceKeys.bcmd();
            }
            foreach (string typeName in types.Keys)
            {
                fileMap.ContainsKey(typeName);
                files.Add(fileMap[typeName]);
            }
            foreach (string file in files)
            {
            }
            _ = types.Count;
        }
        /// <summary>
        /// Rewrites the text of filepath in memory when it contains bcme. The parts returned by
        /// ScriptHelpers.SplitByPrefixes after the first are scanned. The last one containing the
        /// marker bcmf, with bcme replaced by bcmg, becomes value1, and pos counts such parts. If
        /// the marker occurs, it is replaced by value1 + bcmh, then every bcme becomes bcmi and
        /// every bcmj becomes bcmk.
        /// </summary>
        private static void RewriteNamespaceFile(string filepath)
        {
            string temp_content = File.ReadAllText(filepath, System.Text.Encoding.UTF8);
            if (temp_content.Contains(ResourceKeys.bcme()))
            {
                string[] value = ScriptHelpers.SplitByPrefixes(temp_content);
                int pos = 0;
                string value1 = ResourceKeys.ahpr();
                string marker = ResourceKeys.bcmf();
                for (int i = 1; i < value.Length; i++)
                {
                    string item = value[i];
                    if (item.Contains(marker))
                    {
                        pos++;
                        value1 = item.Replace(ResourceKeys.bcme(), ResourceKeys.bcmg());
                    }
                }
                if (temp_content.Contains(marker))
                {
                    // The marker is replaced first, so value1 enters the text with bcme already
                    // changed to bcmg before the general bcme replacement below runs.
                    temp_content = temp_content.Replace(marker, value1 + ResourceKeys.bcmh());
                    temp_content = temp_content.Replace(ResourceKeys.bcme(), ResourceKeys.bcmi());
                    temp_content = temp_content.Replace(ResourceKeys.bcmj(), ResourceKeys.bcmk());
                }
            }
        }
        /// <summary>
        /// Recursively maps each file's base name, the part before the first dot, to its full path;
        /// a folder's files are added before its subfolders are visited. Two files with the same
        /// base name anywhere in the tree, such as A.cs and A.Designer.cs, make Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        private static void CollectFiles(string folder, Dictionary<string, string> fileMap)
        {
            string[] dirs = Directory.GetDirectories(folder);
            foreach (string file in Directory.GetFiles(folder))
            {
                string name = new FileInfo(file).Name.Split('.')[0];
                fileMap.Add(name, file);
            }
            foreach (string dir in dirs)
            {
                CollectFiles(dir, fileMap);
            }
        }
        /// <summary>
        /// Adds type and its base types by simple name, stopping at null, at a type named bage or
        /// bcml, or at a name already present. For a chain C : B : A : object, starting from C adds
        /// C, B, A and Object unless a stop name comes first. A second type that shares base B
        /// stops there, so each name is added once.
        /// </summary>
        private static void CollectTypeHierarchy(Dictionary<string, Type> types, Type type)
        {
            if (type != null)
            {
                string name = type.Name;
                if (name == ResourceKeys.bage() || name == ResourceKeys.bcml())
                {
                    return;
                }
                if (!types.ContainsKey(name))
                {
                    types.Add(name, type);
                    CollectTypeHierarchy(types, type.BaseType);
                }
            }
        }
        /// <summary>
        /// Loads two design JSON files and collects forms and item types from both with
        /// CollectDesignItems; entries already taken from the first file are not replaced by the
        /// second. For each item, it parses the allz file named after the item type inside
        /// folder/form key when that file exists. It then builds one line per form from key, name
        /// and title, each wrapped in aiww and joined with aixa between bcmq and alzr.
        /// </summary>
        private static void CompareDesignJson()
        {
            ZmHash first = JsonHelper.JsonToHash(File.ReadAllText(ResourceKeys.bcmm(), System.Text.Encoding.UTF8));
            ZmHash second = JsonHelper.JsonToHash(File.ReadAllText(ResourceKeys.bcmn(), System.Text.Encoding.UTF8));
            List<string> typeNames = new List<string>();
            List<string> tagNames = new List<string>();
            Dictionary<string, ZmHash> forms = new Dictionary<string, ZmHash>();
            Dictionary<string, ZmHash> items = new Dictionary<string, ZmHash>();
            CollectDesignItems(first, false, forms, items, typeNames, tagNames);
            CollectDesignItems(second, true, forms, items, typeNames, tagNames);
            _ = forms.Count;
            _ = items.Count;
            string folder = ResourceKeys.bcmo();
            foreach (string key in items.Keys)
            {
                // aqar holds the form key that CollectDesignItems stored for the item, so the
                // subfolder name is a key, not the form's name.
                string formName = items[key].GetStringValue(ResourceKeys.aqar());
                string path = Path.Combine(folder, formName, key + ResourceKeys.allz());
                if (File.Exists(path))
                {
                    JsonHelper.JsonToHash(File.ReadAllText(path, System.Text.Encoding.UTF8));
                }
            }
            StringBuilder sb = new StringBuilder();
            foreach (string key in forms.Keys)
            {
                ZmHash form = forms[key];
                List<string> values = new List<string>();
                values.Add(ResourceKeys.aiww() + key + ResourceKeys.aiww());
                values.Add(ResourceKeys.aiww() + form.GetStringValue(ResourceKeys.ajsv()) + ResourceKeys.aiww());
                values.Add(ResourceKeys.aiww() + form.GetStringValue(ResourceKeys.bcmp()) + ResourceKeys.aiww());
                sb.AppendLine(ResourceKeys.bcmq() + string.Join(ResourceKeys.aixa(), values) + ResourceKeys.alzr());
            }
            List<string> allNames = new List<string>();
            MergeTypeNames(typeNames, allNames);
            MergeTypeNames(tagNames, allNames);
            string.Join(ResourceKeys.aixa(), allNames);
            sb.ToString();
        }
        private static void MergeTypeNames(List<string> source, List<string> target)
        {
            foreach (string name in source)
            {
            }
        }
        /// <summary>
        /// Walks root's bagg list, where only entries with ajxw equal to bcms are forms; each form
        /// key is registered once with its title and name. Within a form, entries with ajxw equal
        /// to ahzm are items keyed by their ahqd type, and only the first item of each type is
        /// processed across all forms and both files. Its props, children, slots and events come
        /// from the bcmt XML or from direct bcmu, bcmv and bcmx keys. The item is stored with its
        /// form key when any of them is present.
        /// </summary>
        private static void CollectDesignItems(ZmHash root, bool isSecond, Dictionary<string, ZmHash> forms, Dictionary<string, ZmHash> items, List<string> typeNames, List<string> tagNames)
        {
            foreach (ZmHash form in root.GetHashListValue(ResourceKeys.bagg()))
            {
                string formKey = form.GetStringValue(ResourceKeys.bcmr());
                string formTitle = form.GetStringValue(ResourceKeys.bcmp());
                string formType = form.GetStringValue(ResourceKeys.ajxw());
                string formName = form.GetStringValue(ResourceKeys.ajsv());
                if (formType == ResourceKeys.bcms())
                {
                    if (!forms.ContainsKey(formKey))
                    {
                        ZmHash formInfo = new ZmHash();
                        formInfo.Add(ResourceKeys.bcmp(), formTitle);
                        formInfo.Add(ResourceKeys.ajsv(), formName);
                        forms.Add(formKey, formInfo);
                    }
                    foreach (ZmHash item in form.GetHashListValue(ResourceKeys.bagg()))
                    {
                        if (item.GetStringValue(ResourceKeys.ajxw()) == ResourceKeys.ahzm())
                        {
                            string itemType = item.GetStringValue(ResourceKeys.ahqd());
                            // The type is recorded before its data is checked, so if its first
                            // occurrence has none, later items of the same type are still skipped.
                            if (!typeNames.Contains(itemType))
                            {
                                typeNames.Add(itemType);
                                string xml = ResourceKeys.ahpr();
                                ZmHash props = null;
                                ZmHash children = null;
                                ZmHash slots = null;
                                ZmHash events = null;
                                foreach (string key in item.Keys)
                                {
                                    // Keys are handled in the hash's own order, so a later key
                                    // overwrites a value set earlier, for example a direct bcmu
                                    // after XML-derived props.
                                    if (key == ResourceKeys.ajxw() || key == ResourceKeys.ahqd())
                                    {
                                        continue;
                                    }
                                    if (key == ResourceKeys.bcmt())
                                    {
                                        xml = item.GetStringValue(key);
                                        // CountChar stops counting at three, so this test means at
                                        // least three '>' characters; <a><b/></a> has exactly
                                        // three and is parsed.
                                        if (CountChar(xml, '>') > 2)
                                        {
                                            ZmHash xmlHash = com.jalvanix.ixritec.appcom.common.util.XmlHelper.XmlToHash(xml);
                                            JsonHelper.HashToJson(xmlHash);
                                            ZmHash converted = new ZmHash();
                                            // Conversion starts from the avsf node of the parsed
                                            // XML, and only its bcmu, bcmv and bcmw results are
                                            // taken over.
                                            ConvertXmlNode(xmlHash.GetHashValue(ResourceKeys.avsf()), converted, tagNames);
                                            JsonHelper.HashToJson(converted);
                                            xmlHash.GetCount();
                                            foreach (string convertedKey in converted.Keys)
                                            {
                                                if (convertedKey == ResourceKeys.bcmu())
                                                {
                                                    props = converted.GetHashValue(convertedKey);
                                                }
                                                else if (convertedKey == ResourceKeys.bcmv())
                                                {
                                                    children = converted.GetHashValue(convertedKey);
                                                }
                                                else if (convertedKey == ResourceKeys.bcmw())
                                                {
                                                    slots = converted.GetHashValue(convertedKey);
                                                }
                                            }
                                        }
                                    }
                                    else if (key == ResourceKeys.bcmu())
                                    {
                                        props = item.GetHashValue(key);
                                    }
                                    else if (key == ResourceKeys.bcmv())
                                    {
                                        children = item.GetHashValue(key);
                                    }
                                    else if (key == ResourceKeys.bcmx())
                                    {
                                        events = item.GetHashValue(key);
                                    }
                                }
                                // Item types with none of the four parts are left out of items,
                                // although their type name stays in typeNames.
                                if (props != null || children != null || slots != null || events != null)
                                {
                                    if (!items.ContainsKey(itemType))
                                    {
                                        ZmHash itemInfo = new ZmHash();
                                        itemInfo.Add(ResourceKeys.aqar(), formKey);
                                        if (props != null)
                                        {
                                            itemInfo.Add(ResourceKeys.bcmu(), props);
                                        }
                                        if (children != null)
                                        {
                                            itemInfo.Add(ResourceKeys.bcmv(), children);
                                        }
                                        if (slots != null)
                                        {
                                            itemInfo.Add(ResourceKeys.bcmw(), slots);
                                        }
                                        if (events != null)
                                        {
                                            itemInfo.Add(ResourceKeys.bcmx(), events);
                                        }
                                        items.Add(itemType, itemInfo);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converts one node of the hash from XmlHelper.XmlToHash into the design shape. auhb gives
        /// the tag, stored under ahqd and added once to tagNames. aizf and ahyu hold a named child
        /// whose bcmz or avsf nodes are converted recursively and stored under that name. bcmw
        /// holds a slot converted the same way. ajdy holds one property, stored as {name: value}
        /// under bcmu. Collected children go under bcmv only when there is at least one.
        /// </summary>
        private static void ConvertXmlNode(ZmHash node, ZmHash result, List<string> tagNames)
        {
            ZmHash children = new ZmHash();
            foreach (string key in node.Keys)
            {
                if (key == ResourceKeys.auhb())
                {
                    string tagName = node[key].ToString();
                    result.Add(ResourceKeys.ahqd(), tagName);
                    if (!tagNames.Contains(tagName))
                    {
                        tagNames.Add(tagName);
                    }
                }
                else if (key == ResourceKeys.aizf() || key == ResourceKeys.ahyu())
                {
                    ZmHash child = node.GetHashValue(key);
                    // The child's bcmy value is the name it is stored under in children; the bcmy
                    // key itself is skipped below.
                    string childName = child.GetStringValue(ResourceKeys.bcmy());
                    foreach (string childKey in child.Keys)
                    {
                        if (childKey == ResourceKeys.bcmy())
                        {
                            continue;
                        }
                        if (childKey == ResourceKeys.bcmz() || childKey == ResourceKeys.avsf())
                        {
                            ZmHash converted = new ZmHash();
                            ConvertXmlNode(child.GetHashValue(childKey), converted, tagNames);
                            // The converted node is wrapped under its original key, bcmz or avsf,
                            // so the reader of the result can tell which kind it was.
                            ZmHash wrapper = new ZmHash();
                            wrapper.Add(childKey, converted);
                            children.Add(childName, wrapper);
                        }
                    }
                }
                else if (key == ResourceKeys.bcmw())
                {
                    ZmHash slot = node.GetHashValue(key);
                    foreach (string slotKey in slot.Keys)
                    {
                        if (slotKey == ResourceKeys.bcmz() || slotKey == ResourceKeys.avsf())
                        {
                            ZmHash converted = new ZmHash();
                            ConvertXmlNode(slot.GetHashValue(slotKey), converted, tagNames);
                            ZmHash wrapper = new ZmHash();
                            wrapper.Add(slotKey, converted);
                            result.Add(ResourceKeys.bcmw(), wrapper);
                        }
                    }
                }
                else if (key == ResourceKeys.ajdy())
                {
                    ZmHash prop = node.GetHashValue(key);
                    string propName = ResourceKeys.ahpr();
                    string propValue = ResourceKeys.ahpr();
                    foreach (string propKey in prop.Keys)
                    {
                        if (propKey == ResourceKeys.bcmy())
                        {
                            propName = prop.GetStringValue(propKey);
                        }
                        else if (propKey == ResourceKeys.ajtt())
                        {
                            propValue = prop.GetStringValue(propKey);
                        }
                    }
                    // A property without a bcmy name is dropped; one without an ajtt value keeps
                    // the initial ahpr value.
                    if (!StringUtil.IsNullOrEmpty(propName))
                    {
                        ZmHash props = new ZmHash();
                        props.Add(propName, propValue);
                        result.Add(ResourceKeys.bcmu(), props);
                    }
                }
            }
            if (children.Count > 0)
            {
                result.Add(ResourceKeys.bcmv(), children);
            }
        }
        /// <summary>
        /// Counts ch in text but returns as soon as the count passes two, so the result is the
        /// smaller of the actual count and 3: a&gt;b&gt;c&gt;d&gt; gives 3, not 4. That is enough
        /// for the &gt; 2 test in CollectDesignItems.
        /// </summary>
        private static int CountChar(string text, char ch)
        {
            int count = 0;
            for (int pos = 0; pos < text.Length; pos++)
            {
                if (text[pos] == ch)
                {
                    count++;
                    if (count > 2)
                    {
                        return count;
                    }
                }
            }
            return count;
        }
        /// <summary>
        /// Parses the bcna file into an ItemCatalog and renders it as JavaScript with the current
        /// global settings. RenderModel also fills the two ref strings, and the returned code is
        /// written as UTF-8 to bcnb.
        /// </summary>
        private static void RenderScriptModel()
        {
            ItemCatalog model = ScriptCodeGen.ParseModel(File.ReadAllText(ResourceKeys.bcna(), System.Text.Encoding.UTF8));
            string first = ResourceKeys.ahpr();
            string second = ResourceKeys.ahpr();
            string code = ScriptCodeGen.RenderModel(model, AppEnvironment.CurGlobal, LanguageType.JavaScript, ref first, ref second);
            File.WriteAllText(ResourceKeys.bcnb(), code, System.Text.Encoding.UTF8);
        }
        /// <summary>
        /// Visits every file in each direct subfolder of bcmo, the same folder CompareDesignJson
        /// uses, and hands it to ProcessModelFile while process is set.
        /// </summary>
        private static void ScanModelFolders()
        {
            string[] dirs = Directory.GetDirectories(ResourceKeys.bcmo());
            bool process = true;
            foreach (string dir in dirs)
            {
                string[] files = Directory.GetFiles(dir);
                DirectoryInfo dirInfo = new DirectoryInfo(dir);
                _ = dirInfo.Name;
                string.Concat(ResourceKeys.bcnc(), dirInfo.Name);
                string.Concat(dirInfo.Name, ResourceKeys.bcnd());
                foreach (string file in files)
                {
                    if (process)
                    {
                        ProcessModelFile(file);
                    }
                }
            }
            new StringBuilder().ToString();
        }
        private static void ProcessModelFile(string file)
        {
        }
        /// <summary>
        /// Sets the title of a new TextDesigner's content field and, separately, asks PageBuilder
        /// to parse the bcnf page into a new DataListModel.
        /// </summary>
        private static void ParseTextDesigner()
        {
            TextDesigner designer = new TextDesigner();
            designer.Rule.ContentField.Title = ResourceKeys.bcne();
            PageBuilder.ParseAndFindPage(ResourceKeys.bcnf(), new global::Models.DataListModel());
        }

        /// <summary>
        /// Returns the fixed aizz value, the same value Testaddsubform3 returns when it cannot
        /// finish.
        /// </summary>
        public static string Testaddsubform()
        {
            return ResourceKeys.aizz();
        }

        /// <summary>
        /// Recreates a test subform link. It builds a new SysSetSubForm, finds the target form by
        /// the colName serial, and loads that form's table through its SearchFilter. Earlier test
        /// artifacts are then removed: one collection column whose name contains testsfColumn,
        /// subforms named testsfName, and the form and table named testsfColumn. Finally
        /// PageBuilder.CreateSubFormRelation links form, table and subform using the table's first
        /// key column. Its MsgContent is returned on success and aizz otherwise, with messages
        /// gathered in retBuilder.
        /// </summary>
        public static string Testaddsubform3()
        {

            string languageTag = AppEnvironment.CultureTag;
            System.Text.StringBuilder retBuilder = new System.Text.StringBuilder();
            string testsfColumn = ResourceKeys.bcng();
            string testsfName = ResourceKeys.bcnh();
            string colValue = ResourceKeys.axso();
            string colName = ResourceKeys.bcni();


            SysSetSubForm testsf = new SysSetSubForm();
            testsf.SerialNo = SNO.NEW;
            testsf.Name = testsfName;
            testsf.IsRequired = true;
            testsf.SubFormCode = colName;
            testsf.IsPrivate = true;
            testsf.SubFormName = ResourceKeys.ahpr();
            testsf.SubFormSNO = ResourceKeys.ahpr();
            testsf.DefaultValue = ResourceKeys.ahpr();
            // InitBasicFields runs after the identifying fields are set and before RowNo,
            // DataSource and MaxLength, so those three end with the values given below.
            SysSetupBuilder.InitBasicFields(testsf);
            testsf.RowNo = 2;
            testsf.DataSource = ResourceKeys.ahpr();
            testsf.MaxLength = 0;
            // The subform is marked with DataChangeType.create before it is passed to the services
            // below.
            testsf.SetChangeType(DataChangeType.create);

            SysSetForm findResult = null;
            SysSetForm formInfo = new SysSetForm();
            formInfo.SerialNo = testsf.SubFormCode;
            // If the form is not found, the method ends early with aizz and an axgu note in
            // retBuilder; nothing has been removed at that point.
            if (!BasicInstance<SetFormService>.Instance.FetchRecord(languageTag, formInfo, out findResult, ref retBuilder))
            {
                retBuilder.Append(ResourceKeys.axgu());
                return ResourceKeys.aizz();
            }

            SysSetTable tableInfo = null;
            SysSetTable tableWhere = new SysSetTable();
            tableWhere.SerialNo = findResult.SearchFilter;

            if (BasicInstance<SetTableService>.Instance.FetchRecord(languageTag, tableWhere, out tableInfo, ref retBuilder))
            {
                // Only the first Collection-typed column whose name contains testsfColumn is
                // removed, both from the store and from the in-memory list. Leaving the loop right
                // after Remove means the list is not enumerated again once it has changed.
                foreach (SysSetColumn sysSetColumn1 in tableInfo.ColumnList)
                {
                    if (sysSetColumn1.Name.Contains(testsfColumn) && sysSetColumn1.PropType == EntityPropType.Collection)
                    {
                        BasicInstance<ColumnService>.Instance.RemoveRecord(languageTag, sysSetColumn1, ref retBuilder);
                        tableInfo.ColumnList.Remove(sysSetColumn1);
                        break;
                    }
                }
                // QuerySubForms is given testsf as the filter, and every returned subform with the
                // test name is removed, so repeated runs do not pile up copies.
                List<SysSetSubForm> lstsf = new List<SysSetSubForm>();
                if (BasicInstance<SetSubFormService>.Instance.QuerySubForms(languageTag, testsf, out lstsf, ref retBuilder))
                {
                    foreach (SysSetSubForm tempsf in lstsf)
                    {
                        if (tempsf.Name == testsfName)
                        {
                            BasicInstance<SetSubFormService>.Instance.RemoveRecord(languageTag, tempsf, ref retBuilder);
                        }
                    }
                }
                SysSetForm oldFormInfo = null;
                SysSetForm formInfo1 = new SysSetForm();
                formInfo1.Name = testsfColumn;
                if (BasicInstance<SetFormService>.Instance.FetchByName(languageTag, formInfo1, out oldFormInfo, ref retBuilder))
                {
                    BasicInstance<SetFormService>.Instance.RemoveRecord(languageTag, oldFormInfo, ref retBuilder);
                }
                SysSetTable OldtableInfo = null;
                SysSetTable tableWhere1 = new SysSetTable();
                tableWhere1.Name = testsfColumn;
                if (BasicInstance<SetTableService>.Instance.FetchByName(languageTag, tableWhere1, out OldtableInfo, ref retBuilder))
                {
                    BasicInstance<SetTableService>.Instance.RemoveRecord(languageTag, OldtableInfo, ref retBuilder);
                }

                // Uses the first key column of the cleaned column list; indexing fails if the
                // table has no key column.
                SysSetColumn sscPK = SysSetColumn.ListKeyColumns(tableInfo.ColumnList)[0];
                ZmReturnMsg createRetMsg = PageBuilder.CreateSubFormRelation(languageTag, findResult, tableInfo, testsf, colValue, tableInfo.SerialNo, findResult.Name, sscPK, testsfColumn, testsfName, retBuilder);
                if (createRetMsg.IsStatusOk())
                {
                    return createRetMsg.MsgContent;
                }

            }
            return ResourceKeys.aizz();
        }

        /// <summary>
        /// Reads the bcnj Excel file and imports its tables, passing bcnk as the second argument.
        /// </summary>
        static void tmptest()
        {
            ExcelImportExportUtil.ImportTablesFromMessage(ExcelUtil.ImportFromExcelFile(ResourceKeys.bcnj()), ResourceKeys.bcnk());
        }
        /// <summary>
        /// Builds an enabled SQLite descriptor and a query from pieces chosen by database type,
        /// runs it, notes which result columns hold byte arrays, and returns the first result
        /// table. Because DbType is fixed to SQLite here, cast is always ahwh and cmdtext is always
        /// aiui; the branches matter only if the type changes.
        /// </summary>
        internal static DataTable GetDatabaseTableWithBinaryColumns()
        {
            SysSetDatabase db = new SysSetDatabase
            {
                DbType = DatabaseType.SQLite,
                DbDbName = ResourceKeys.bcnl(),
                DbDataSource = ResourceKeys.bcnm(),
                Name = ResourceKeys.bcnl(),
            };
            db.Remark = db.Name;
            db.IsEnabled = true;

            StringBuilder sb = new StringBuilder();
            string cast = ResourceKeys.aiwx();
            if (db.DbType == DatabaseType.SQLite)
            {
                cast = ResourceKeys.ahwh();
            }
            string cmdtext = ResourceKeys.aiup();
            if (db.DbType != DatabaseType.SqlServer)
            {
                cmdtext = ResourceKeys.aiui();
            }
            // The provider comes from ProviderFactory for the descriptor's type, so the query text
            // runs through the provider chosen for SQLite.
            IProvider dp = ProviderFactory.CreateProvider(db);
            sb.Append(ResourceKeys.bcnn() + cast + ResourceKeys.atqi()
                + cast + ResourceKeys.bcno() + cmdtext + ResourceKeys.bcnp() + cmdtext + ResourceKeys.bcnq());

            DataTable lstds = dp.ExecDataSet(sb.ToString()).Tables[0];
            List<string> columnNames = new List<string>();
            foreach (DataColumn dc in lstds.Columns)
            {
                // Binary columns are recognised by their .NET type byte[] as set on the filled
                // table.
                if (dc.DataType == typeof(byte[]))
                {
                    columnNames.Add(dc.ColumnName);
                }
            }


            columnNames.ToString();
            return lstds;

        }
        private static void testISSU()
        {
            PrintViewBuilder.GenerateTemplates();
        }
        /// <summary>
        /// Reads the bcnr JSON and takes the ajxh list of the first bcns entry. addHash stores each
        /// item in hashList at the position given by its bcnt value, under the key ajvl followed by
        /// its bcnu value. For example, bcnt 2 and bcnu 5 grow hashList to three entries and store
        /// the item in the third under ajvl + "5". The list is serialized at the end.
        /// </summary>
        private static void testWx_ca22()
        {
            ZmHash hash = JsonHelper.JsonToHash(File.ReadAllText(ResourceKeys.bcnr()));
            ZmHashList hashList = new ZmHashList();
            foreach (ZmHash item in hash.GetHashListValue(ResourceKeys.bcns()).GetItemAt(0).GetHashListValue(ResourceKeys.ajxh()))
            {
                int val = item.GetIntValue(ResourceKeys.bcnt());
                int ri = item.GetIntValue(ResourceKeys.bcnu());
                addHash(hashList, item, val, ri);
            }
            ZmHashList hashList3 = new ZmHashList();
            if (hashList.Count > 0)
            {
                ZmHash hashList2 = hashList.GetItemAt(0);
                foreach (ZmHash item in hashList3)
                {
                    inItem(item, hashList2);

                }


            }
            JsonHelper.HashListToJson(hashList);
        }
        /// <summary>
        /// Chooses how consult_config is matched against the entries of hashList from its bcnv
        /// kind. bcnw uses inFrom, aqcn uses inIndex and bcnx uses inTo. bcny tries inFrom then
        /// inIndex, bcnz tries inTo, inFrom and inIndex, and bcoa tries inTo then inFrom. The first
        /// check that succeeds returns true; an unlisted kind or no match returns false.
        /// </summary>
        static bool inItem(ZmHash consult_config, ZmHash hashList)
        {

            string KeyStr = consult_config.GetStringValue(ResourceKeys.bcnv());
            if (StringUtil.Equal(KeyStr, ResourceKeys.bcnw()))
            {
                if (inFrom(consult_config, hashList))
                {

                    return true;
                }
            }
            else if (StringUtil.Equal(KeyStr, ResourceKeys.aqcn()))
            {
                if (inIndex(consult_config, hashList))
                {
                    return true;
                }
            }
            else if (StringUtil.Equal(KeyStr, ResourceKeys.bcnx()))
            {
                if (inTo(consult_config, hashList))
                {
                    return true;
                }
            }
            else if (StringUtil.Equal(KeyStr, ResourceKeys.bcny()))
            {
                if (inFrom(consult_config, hashList))
                {
                    return true;
                }
                if (inIndex(consult_config, hashList))
                {
                    return true;
                }
            }
            else if (StringUtil.Equal(KeyStr, ResourceKeys.bcnz()))
            {
                if (inTo(consult_config, hashList))
                {
                    return true;
                }
                if (inFrom(consult_config, hashList))
                {
                    return true;
                }
                if (inIndex(consult_config, hashList))
                {
                    return true;
                }
            }
            else if (StringUtil.Equal(KeyStr, ResourceKeys.bcoa()))
            {
                if (inTo(consult_config, hashList))
                {
                    return true;
                }
                if (inFrom(consult_config, hashList))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Finds the first entry of hashList, in key order, whose bcob text equals the ajtx value
        /// of consult_config. On a hit it writes the entry's key under bcoc and true under bcod
        /// into consult_config and returns true; otherwise consult_config is left unchanged.
        /// </summary>
        static bool inTo(ZmHash consult_config, ZmHash hashList)
        {
            foreach (string item in hashList.Keys)
            {
                ZmHash temp = hashList.GetHashValue(item);
                string vname = consult_config.GetStringValue(ResourceKeys.ajtx());
                if (StringUtil.Equal(temp.GetStringValue(ResourceKeys.bcob()), vname))
                {
                    consult_config.SetValue(ResourceKeys.bcoc(), item);
                    consult_config.SetValue(ResourceKeys.bcod(), true);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Matches by number instead: the first entry whose bcnu integer equals consult_config's
        /// bcoe. A hit records the key under bcoc and sets bcod to true.
        /// </summary>
        static bool inIndex(ZmHash consult_config, ZmHash hashList)
        {
            foreach (string item in hashList.Keys)
            {
                ZmHash temp = hashList.GetHashValue(item);
                int RNO = consult_config.GetIntValue(ResourceKeys.bcoe());
                if (temp.GetIntValue(ResourceKeys.bcnu()) == RNO)
                {
                    consult_config.SetValue(ResourceKeys.bcoc(), item);
                    consult_config.SetValue(ResourceKeys.bcod(), true);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Compares bcob against consult_config's ajtx and records a hit under bcoc and bcod, in
        /// the same way as inTo.
        /// </summary>
        static bool inFrom(ZmHash consult_config, ZmHash hashList)
        {
            foreach (string item in hashList.Keys)
            {
                ZmHash temp = hashList.GetHashValue(item);
                string vname = consult_config.GetStringValue(ResourceKeys.ajtx());
                if (StringUtil.Equal(temp.GetStringValue(ResourceKeys.bcob()), vname))
                {
                    consult_config.SetValue(ResourceKeys.bcoc(), item);
                    consult_config.SetValue(ResourceKeys.bcod(), true);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores temp in the hash at index val, creating any missing hashes first, under the key
        /// ajvl followed by ri as text.
        /// </summary>
        private static void addHash(ZmHashList hashList, ZmHash temp, int val, int ri)
        {
            getZmHash(hashList, val).Add(ResourceKeys.ajvl() + ri.ToString(), temp);
        }
        /// <summary>
        /// Returns the hash at index val, appending empty hashes until the list is long enough.
        /// With three entries and val 5, positions 3, 4 and 5 are added and the last one is
        /// returned; with val below Count nothing is added.
        /// </summary>
        private static ZmHash getZmHash(ZmHashList hashlist, int val)
        {
            if (hashlist.Count > val)
            {
                return hashlist.GetItemAt(val);
            }
            for (int pos = hashlist.Count; pos < val + 1; pos++)
            {
                ZmHash temp = new ZmHash();
                hashlist.Add(temp);

            }
            return hashlist.GetItemAt(val);
        }
        /// <summary>
        /// Reads the bcoh file, encodes it as base64 after the algu prefix and sends it together
        /// with a text part through chatWithImage.
        /// </summary>
        private static void testWx_WriteFile()
        {
            ZmHashList messages = new ZmHashList();
            string prompt = ResourceKeys.bcof();
            string text = ResourceKeys.bcog();
            byte[] Media = File.ReadAllBytes(ResourceKeys.bcoh());
            string mediadata = ResourceKeys.algu() + Convert.ToBase64String(Media);
            _ = chatWithImage(messages, prompt, text, mediadata).MsgContent;
        }
        /// <summary>
        /// Appends one message to the caller's list. Its content is a two-part list: first an image
        /// part of type algs carrying imageData under ajxu, then a text part of type ajtx. It is
        /// sent with model bcoi and stream set to true.
        /// </summary>
        private static ZmReturnMsg chatWithImage(ZmHashList messages, string prompt, string text, string imageData)
        {
            ZmHash temp_dict = new ZmHash();
            temp_dict.Add(ResourceKeys.aler(), ResourceKeys.ales());
            ZmHashList contents = new ZmHashList();
            ZmHash imageItem = new ZmHash();
            imageItem.Add(ResourceKeys.ahqd(), ResourceKeys.algs());
            ZmHash imageUrl = new ZmHash();
            imageUrl.Add(ResourceKeys.ajxu(), imageData);
            imageItem.Add(ResourceKeys.algs(), imageUrl);
            contents.Add(imageItem);
            ZmHash textItem = new ZmHash();
            textItem.Add(ResourceKeys.ahqd(), ResourceKeys.ajtx());
            textItem.Add(ResourceKeys.ajtx(), text);
            contents.Add(textItem);
            temp_dict.Add(ResourceKeys.ajer(), contents);
            messages.Add(temp_dict);
            string model = ResourceKeys.bcoi();
            return chatwithzhipu(messages, prompt, model, true);
        }
        /// <summary>
        /// Sends a single text message with stream set to false, using model bcoj and prompt bcok.
        /// </summary>
        private static void testWx_Text()
        {
            ZmHashList messages = new ZmHashList();
            ZmHash temp_dict = new ZmHash();
            temp_dict.Add(ResourceKeys.aler(), ResourceKeys.ales());
            temp_dict.Add(ResourceKeys.ajer(), ResourceKeys.algx());
            messages.Add(temp_dict);
            string model = ResourceKeys.bcoj();
            _ = chatwithzhipu(messages, ResourceKeys.bcok(), model, false).MsgContent;
        }
        /// <summary>
        /// Configures an OpenAiStreamingConnector with the given model. With stream set,
        /// RequestStream's result is returned and messages is not changed. Otherwise getChatResult
        /// is used, and an OK result appends a reply message with aler = alhy and the returned
        /// content to messages. The caller can then send the grown list for a follow-up turn.
        /// </summary>
        private static ZmReturnMsg chatwithzhipu(ZmHashList messages, string prompt, string model, bool stream)
        {
            ZmReturnMsg.OkMsg();
            string clientId = ResourceKeys.ahpr();
            string clientSecret = ResourceKeys.bcol();
            OpenAiStreamingConnector connector = new OpenAiStreamingConnector();
            connector.ConnectorName = ResourceKeys.bcom();
            connector.ClientId = clientId;
            connector.ClientSecret = clientSecret;
            connector.SubKey = clientId;
            connector.ModelName = model;
            if (stream)
            {
                return connector.RequestStream(messages, prompt, clientId);
            }
            ZmReturnMsg result = connector.getChatResult(messages, prompt);
            if (result.IsStatusOk())
            {
                string content = result.MsgContent;
                ZmHash messages_ret = new ZmHash();
                messages_ret.Add(ResourceKeys.aler(), ResourceKeys.alhy());
                messages_ret.Add(ResourceKeys.ajer(), content);
                messages.Add(messages_ret);
            }
            return result;
        }
        /// <summary>
        /// Fills a SysOperateCreate for a list page targeting a form, checks the target, removes
        /// any existing operate with the same code, and then creates it again, so the method can be
        /// run repeatedly. Messages from removal and creation are accumulated in errors, and a
        /// failed removal does not stop the creation.
        /// </summary>
        private static void CreateOperateTest()
        {
            SysOperateCreate create = new SysOperateCreate
            {
                IsEnabled = true,
                Url = ResourceKeys.akfx(),
                Icon = ResourceKeys.aizx(),
            };
            create.SetTemplate(ResourceKeys.bcon());
            create.SetScript(ResourceKeys.bcoo());
            create.DisplayName = ResourceKeys.bcop();
            create.SortOrder = 0;
            create.Name = ResourceKeys.bcoq();
            create.PageType = OpPageType.List;
            create.SetCode(ResourceKeys.bcoo());
            create.RowNo = 1;
            create.Remark = ResourceKeys.bcor();
            create.Group = ResourceKeys.bcos();
            create.SetHeight(0);
            create.SerialNo = ResourceKeys.ahpr();
            create.SetLevel(0);
            create.Hint = ResourceKeys.bcot();
            create.TargetType = MenuTargetType.Form;
            create.CardNo = ResourceKeys.aloi();
            create.Version = 0;

            string languageTag = AppEnvironment.CultureTag;
            StringBuilder sbMsg = new StringBuilder();
            // CheckTargetExists writes its findings to sbMsg, which the later steps keep appending
            // to, so errors can also contain text from this check.
            PageBuilder.CheckTargetExists(languageTag, create.GetCode(), ResourceKeys.ahpr(), create.TargetType, sbMsg);
            string errors = ResourceKeys.ahpr();
            OperateService service = BasicInstance<OperateService>.Instance;
            SysOperate operate = new SysOperate();
            operate.SetCode(create.GetCode());
            if (!service.RemoveOperate(languageTag, operate, ref sbMsg))
            {
                errors = sbMsg.ToString();
            }
            ZmReturnMsg result = PageBuilder.CreateOperate(languageTag, create, sbMsg);
            if (!result.IsStatusOk())
            {
                errors = errors + result.MsgContent + sbMsg.ToString();
            }
        }
        /// <summary>
        /// Calls a signed GET endpoint. The signature is the lower-case hex MD5 of app id + query +
        /// salt + secret key, in that order. The URL carries query, from, to, app id, salt and
        /// signature between fixed pieces. On an OK response with an empty akkf field, answer takes
        /// the bcpg value of the first bcpf entry.
        /// </summary>
        private static void RequestSignedQuery()
        {
            string appId = ResourceKeys.bcou();
            string secretKey = ResourceKeys.bcov();
            string query = ResourceKeys.bcow();
            string from = ResourceKeys.amqp();
            string to = ResourceKeys.bcox();
            string signAppId = appId;
            string signKey = secretKey;
            string salt = ResourceKeys.bcoy();
            // The concatenation order is part of the signature; changing it changes the hash.
            string sign = CryptUtil.Md5Hex(signAppId + query + salt + signKey);
            sign = StringUtil.ToLower(sign);
            string url = ResourceKeys.bcoz() + query + ResourceKeys.bcpa() + from + ResourceKeys.bcpb() + to + ResourceKeys.bcpc() + signAppId + ResourceKeys.bcpd() + salt + ResourceKeys.bcpe() + sign;
            string answer = sign;
            ZmReturnMsg response = HttpUtil.RequestByConfig(HttpUtil.ConfigGet(url, new ZmHash()));
            if (response.IsStatusOk())
            {
                ZmHash responseJsonHash = HttpUtil.GetResponseJsonHash(response);
                if (StringUtil.IsNullOrEmpty(responseJsonHash.GetStringValue(ResourceKeys.akkf())))
                {
                    ZmHashList results = responseJsonHash.GetHashListValue(ResourceKeys.bcpf());
                    if (results.CountItems() > 0)
                    {
                        answer = results.GetItemAt(0).GetStringValue(ResourceKeys.bcpg());
                    }
                }
            }
        }
        /// <summary>
        /// Decrypts Input with AES. The key is the base64 decoding of EncodingAESKey plus the ahyg
        /// suffix, and the IV is the key's first 16 bytes. The decrypted result is decoded from
        /// base64 into bytes laid out as 16 leading bytes, a 4-byte length at offset 16, the
        /// message, then trailing bytes. With length 5 in a 35-byte buffer, the message is bytes 20
        /// to 24 and the trailing 10 bytes start at 25. The message is returned as UTF-8 text.
        /// </summary>
        public static string CryptographyWeiXinAES_decrypt(string Input, string EncodingAESKey)
        {
            byte[] key = CryptUtil.ByteArrayFromBase64String(EncodingAESKey + ResourceKeys.ahyg());
            byte[] iv = ByteArrayUtil.SubArray(key, 0, 16);
            byte[] plain = CryptUtil.ByteArrayFromBase64String(CryptUtil.AesDecrypt(Input, key, iv, ResourceKeys.bcph(), 256, 0));
            int msgLength = CryptUtil.Bytes2int(ByteArrayUtil.SubArray(plain, 16, 4));
            byte[] msgBytes = ByteArrayUtil.SubArray(plain, 20, msgLength);
            // The trailing part is whatever follows the message, so its length is derived as the
            // total minus 20 minus the message length.
            byte[] appIdBytes = ByteArrayUtil.SubArray(plain, 20 + msgLength, plain.Length - 20 - msgLength);
            string msg = StringUtil.ByteArrayToStringUTF8(msgBytes);
            StringUtil.ByteArrayToStringUTF8(appIdBytes);
            return msg;
        }
        /// <summary>
        /// Decrypts the bcpj payload with the bcpi key, reads the plaintext as XML into a hash and
        /// serializes that hash to JSON.
        /// </summary>
        private static void DecryptWeiXinMessage()
        {
            string aesKey = ResourceKeys.bcpi();
            JsonHelper.HashToJson(com.jalvanix.ixritec.appcom.common.util.XmlHelper.XmlToHash(CryptographyWeiXinAES_decrypt(ResourceKeys.bcpj(), aesKey)));
        }
        /// <summary>
        /// The key is the SHA-256 digest of bcpl. The base64-decoded payload starts with a 16-byte
        /// IV, and the rest, taken with -1 as the length as in DecryptWithKey, is passed as the
        /// ciphertext.
        /// </summary>
        private static void DecryptEventPayload()
        {
            string encrypted = ResourceKeys.bcpk();
            int ivLength = 16;
            byte[] key = CryptUtil.SHA256ByteArray(ResourceKeys.bcpl());
            byte[] data = CryptUtil.ByteArrayFromBase64String(encrypted);
            byte[] iv = ByteArrayUtil.SubArray(data, 0, ivLength);
            CryptUtil.AesDecrypt(ByteArrayUtil.SubArray(data, ivLength, -1), key, iv, ResourceKeys.bcph(), 256, 1);
        }
        /// <summary>
        /// SHA-256 over timestamp, nonce, encryptKey and body concatenated in that order with no
        /// separator; any change in order or content gives a different signature.
        /// </summary>
        public static string calculateFeishuSignature(string timestamp, string nonce, string encryptKey, string body)
        {
            return CryptUtil.Sha256(timestamp + nonce + encryptKey + body);
        }
        /// <summary>
        /// Sorts the four values before joining them with ahpr and hashing with SHA-1, so the
        /// signature does not depend on argument order: (b, a, c, d) and (a, b, c, d) give the same
        /// result.
        /// </summary>
        public static string getSha1Signature(string token, string timestamp, string nonce, string encrypt)
        {
            ZmStringList values = new ZmStringList { token, timestamp, nonce, encrypt };
            values.SortString();
            return CryptUtil.Sha1(values.Join(ResourceKeys.ahpr()));
        }
        /// <summary>
        /// Builds a signed envelope. The nonce is the first 16 characters of a new GUID string,
        /// encrypt comes from EncryptMessage, and the signature covers token, timestamp, nonce and
        /// encrypt through getSha1Signature. The timestamp goes into both the signature and the
        /// result as the same decimal text.
        /// </summary>
        public static ZmHash getEncryptedMap(string token, string EncodingAESKey, string corpId, string plaintext, long timeStamp)
        {
            string nonce = StringUtil.SubString(StringUtil.NewGuidString(), 0, 16);
            string encrypt = EncryptMessage(EncodingAESKey, corpId, nonce, plaintext);
            string signature = getSha1Signature(token, timeStamp.ToString(), nonce, encrypt);
            return new ZmHash
            {
                [ResourceKeys.bcpm()] = signature,
                [ResourceKeys.bcpn()] = encrypt,
                [ResourceKeys.bcpo()] = timeStamp.ToString(),
                [ResourceKeys.bcpp()] = nonce,
            };
        }
        private static string EncryptMessage(string encodingAESKey, string corpId, string nonce, string plaintext)
        {
            return ResourceKeys.ahpr();
        }
        /// <summary>
        /// Returns true whenever DecryptWithKey completes without throwing; the decrypted text is
        /// not compared with anything.
        /// </summary>
        private static bool VerifyDecrypt()
        {
            string aesKey = ResourceKeys.bcpq();
            string cipher = ResourceKeys.bcpr();
            DecryptWithKey(aesKey, cipher);
            return true;
        }
        /// <summary>
        /// Uses the same layout as CryptographyWeiXinAES_decrypt, but the key is decoded with
        /// Convert.FromBase64String. AesDecrypt is called with 2 as its last argument, and its
        /// bytes pass through pKCS7PaddingRemovePaddingBytes with 32 before the length at offset 16
        /// is read.
        /// </summary>
        private static string DecryptWithKey(string aesKey, string cipher)
        {
            byte[] key = Convert.FromBase64String(aesKey + ResourceKeys.ahyg());
            byte[] iv = ByteArrayUtil.SubArray(key, 0, 16);
            byte[] plain = CryptUtil.pKCS7PaddingRemovePaddingBytes(CryptUtil.AesDecrypt(cipher, key, iv, ResourceKeys.bcph(), 256, 2), 32);
            int msgLength = CryptUtil.Bytes2int(ByteArrayUtil.SubArray(plain, 16, 4));
            string msg = StringUtil.ByteArrayToStringUTF8(ByteArrayUtil.SubArray(plain, 20, msgLength));
            string receiveId = StringUtil.ByteArrayToStringUTF8(ByteArrayUtil.SubArray(plain, 20 + msgLength, -1));
            string.Concat(msg, ResourceKeys.ajsj(), receiveId);
            return msg;
        }
        /// <summary>
        /// Converts the current Unix time to a DateTime and back; the difference converted - now
        /// shows whether the round trip keeps the value.
        /// </summary>
        private static void CheckUnixTime()
        {
            long now = ZmUtil.getNowUnixTimeStamp();
            long converted = ZmUtil.toUnixTimeByDateTime(ZmUtil.toDateTimeByUnix(now));
            ZmUtil.toDateTimeByUnix(converted);
            _ = converted - now;
        }
        private static void ResolvePathTest()
        {
            ResolvePath(JsonHelper.JsonToHash(ResourceKeys.bcps()), ResourceKeys.bcpt());
        }
        /// <summary>
        /// Splits a dotted path and visits each segment after the first with ResolvePathSegment,
        /// over a list that starts with data; data is returned in both branches.
        /// </summary>
        private static object ResolvePath(ZmHash data, string path)
        {
            if (path.Contains(ResourceKeys.aige()))
            {
                string[] parts = path.Split('.');
                List<ZmHash> current = new List<ZmHash>();
                current.Add(data);
                for (int pos = 1; pos < parts.Length; pos++)
                {
                    ResolvePathSegment(parts[pos], current);
                }
                return data;
            }
            return data;
        }
        private static void ResolvePathSegment(string segment, List<ZmHash> current)
        {
            if (segment.Contains(ResourceKeys.ajzs()))
            {
                segment.Contains(ResourceKeys.apxo());
            }
            foreach (ZmHash item in current)
            {
            }
        }
        private static void EvaluateConnectorTest()
        {
            string connectorName = ResourceKeys.asdt();
            SysSetConnector connector = null;
            StringBuilder sbMsg = new StringBuilder();
            string languageTag = AppEnvironment.CultureTag;
            string formula = ResourceKeys.bcpu();
            if (BasicInstance<ConnectorService>.Instance.FetchRecord(languageTag, connectorName, out connector, ref sbMsg))
            {
                ZmHashList inputs = new ZmHashList();
                ZmHashList outputs = new ZmHashList();
                ConnectorService.CollectConnectorLists(connector, formula, inputs, outputs);
                object value = ConnectorService.EvaluateFormula(languageTag, connector, formula, inputs, outputs, ref sbMsg);
                JsonHelper.ObjectToJson<object>(JsonConverter2.ToJsonValue(value));
                ReturnMsgObject msgObject = value as ReturnMsgObject;
                if (msgObject != null)
                {
                    JsonHelper.HashToJson(msgObject.ReturnMsg);
                }
            }
        }
        /// <summary>
        /// Round-trips an HttpRequestStep. After SendRequest, its fields are written into a hash
        /// and serialized to JSON, then read back into a new step with
        /// ScriptCodeGen.CreateFromJson, which is asked for its body.
        /// </summary>
        private static void SerializeRequestStep()
        {
            HttpRequestStep step = new HttpRequestStep();
            step.SendRequest();
            ZmHash data = new ZmHash();
            step.WriteFields(data);
            ScriptCodeGen.CreateFromJson<HttpRequestStep>(JsonHelper.HashToJson(data)).GetBody();
        }
        /// <summary>
        /// Sends a request with method akov to bcpv + bcpw. The query is akrd = 1, and the body has
        /// ahqd = akfr plus an ajua field that is itself a JSON string built from bcpx, bcpz = 5
        /// and bcqa = 18, nested as text.
        /// </summary>
        private static void PostRequestTest()
        {
            string url = ResourceKeys.bcpv() + ResourceKeys.bcpw();
            ZmHash query = new ZmHash();
            query.Add(ResourceKeys.akrd(), 1);
            ZmHash body = new ZmHash();
            body.Add(ResourceKeys.ahqd(), ResourceKeys.akfr());
            string bodyJson = JsonHelper.HashToJson(new ZmHash
            {
                { ResourceKeys.bcpx(), ResourceKeys.bcpy() },
                { ResourceKeys.bcpz(), 5 },
                { ResourceKeys.bcqa(), 18 },
            });
            body.Add(ResourceKeys.ajua(), bodyJson);
            ZmHash headers = new ZmHash();
            ZmHash cookies = new ZmHash();
            _ = HttpUtil.Request(ResourceKeys.akov(), url, query, body, headers, cookies).MsgStatus;
        }
        private static void JsonRoundTrip()
        {
            JsonHelper.HashToJson(JsonHelper.JsonToHash(ResourceKeys.bcqb()));
        }
        /// <summary>
        /// Describes two files under the web root, each with its path under akei and a label under
        /// ajwu, plus a parameter hash with one bcqe entry.
        /// </summary>
        private static void BuildFileList()
        {
            string rootPath = ZmFile.GetWebRootPath();
            string firstPath = rootPath + ResourceKeys.bcqc();
            string secondPath = rootPath + ResourceKeys.bcqd();
            ZmHash param = new ZmHash();
            param.Add(ResourceKeys.bcqe(), ResourceKeys.bcqf());
            ZmHashList files = new ZmHashList();
            ZmHash firstFile = new ZmHash();
            firstFile.Add(ResourceKeys.akei(), firstPath);
            firstFile.Add(ResourceKeys.ajwu(), ResourceKeys.bcqg());
            files.Add(firstFile);
            ZmHash secondFile = new ZmHash();
            secondFile.Add(ResourceKeys.akei(), secondPath);
            secondFile.Add(ResourceKeys.ajwu(), ResourceKeys.bcqh());
            files.Add(secondFile);
        }
        /// <summary>
        /// Replaces each match of the bcqk pattern in the bcqj text with the variable named in its
        /// bbon group, or with bnvv when there is no such variable; only awwi is defined.
        /// </summary>
        private static void ReplaceVariables()
        {
            ZmHash variables = new ZmHash();
            variables.Add(ResourceKeys.awwi(), ResourceKeys.bcqi());
            string text = ResourceKeys.bcqj();
            Regex re = new Regex(ResourceKeys.bcqk(), RegexOptions.None);
            re.Replace(text, match =>
            {
                string name = match.Groups[ResourceKeys.bbon()].Value;
                if (variables.ContainsKey(name))
                {
                    return variables.GetStringValue(name);
                }
                return ResourceKeys.bnvv();
            });
        }
        /// <summary>
        /// Gets the master pages from SysMasterService.AddRecord, updates all their layout fields
        /// first, and only then commits each one, so every master has been parsed before any commit
        /// happens.
        /// </summary>
        private static void SyncMasters()
        {
            StringBuilder sbMsg = new StringBuilder();
            List<SysMaster> masters = null;
            if (BasicInstance<SysMasterService>.Instance.AddRecord(AppEnvironment.CultureTag, out masters, ref sbMsg))
            {
                foreach (SysMaster master in masters)
                {
                    SyncMasterLayout(AppEnvironment.CultureTag, master, sbMsg);
                }
                foreach (SysMaster master in masters)
                {
                    BasicInstance<SysMasterService>.Instance.CommitMaster(AppEnvironment.CultureTag, master, ref sbMsg);
                }
            }
        }
        /// <summary>
        /// Parses the master's Subtitle HTML three times, for the Win, WeiXin and Vue variants,
        /// then sets flags. Online design with the default master type gives index and count 1.
        /// MutiPageNoVue gives delay 0 and width 1; other types give delay 1 and width 0. Shadow
        /// below 1 together with MutiPageNoVue or Manage sets scale, order, height and padding to 1
        /// and returns; every other case sets scale and order to 0.
        /// </summary>
        private static void SyncMasterLayout(string languageTag, SysMaster master, StringBuilder sbMsg)
        {
            string html = master.Subtitle;
            ParseWinLayout(languageTag, html, master, sbMsg);
            ParseWeiXinLayout(languageTag, html, master, sbMsg);
            ParseVueLayout(languageTag, html, master, sbMsg);
            if (master.GetDesignType() == DesignTypeEnum.OnLine && master.MasterType == default(MasterPageType))
            {
                master.SetIndex(1);
                master.SetCount(1);
            }
            if (master.GenerateType == GenerateTypeEnum.MutiPageNoVue)
            {
                master.SetDelay(0);
                master.SetWidth(1);
            }
            else
            {
                master.SetDelay(1);
                master.SetWidth(0);
            }
            // The shadow checked here may have been set to 1 by ParseDivNode during the Vue parse
            // above, so the parse order affects this branch.
            if (master.GetShadow() < 1)
            {
                if (master.GenerateType == GenerateTypeEnum.MutiPageNoVue || master.MasterType == MasterPageType.Manage)
                {
                    master.SetScale(1);
                    master.SetOrder(1);
                    master.SetHeight(1);
                    master.SetPadding(1);
                    return;
                }
            }
            master.SetScale(0);
            master.SetOrder(0);
        }
        /// <summary>
        /// Preprocesses the HTML for WebVueHtml, loads it with HtmlAgilityPack and inspects only
        /// the second level. Children of the document's top nodes named ajwr go to ParseScriptNode,
        /// and those named ajxh go to ParseTemplateNode. Names are lower-cased and trimmed before
        /// comparing.
        /// </summary>
        private static void ParseVueLayout(string languageTag, string html, SysMaster master, StringBuilder sbMsg)
        {
            LanguageType languageType = LanguageType.WebVueHtml;
            string content = PreCompiler.Preprocess(html, languageType);
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(content);
            foreach (HtmlNode node in doc.DocumentNode.ChildNodes)
            {
                foreach (HtmlNode child in node.ChildNodes)
                {
                    string name = child.Name.ToLower().Trim();
                    if (name == ResourceKeys.ajwr())
                    {
                        ParseScriptNode(languageTag, child, content, master, sbMsg);
                    }
                    else if (name == ResourceKeys.ajxh())
                    {
                        ParseTemplateNode(languageTag, child, content, master, sbMsg);
                    }
                }
            }
        }
        /// <summary>
        /// Collects ajtt children whose inner HTML contains awyt and passes ajxi children to
        /// ParseDivNode. The first collected text then becomes the font and the second, if any, the
        /// hint. This overrides a font ParseDivNode may have set from a bcqr block.
        /// </summary>
        private static void ParseTemplateNode(string languageTag, HtmlNode node, string content, SysMaster master, StringBuilder sbMsg)
        {
            List<string> texts = new List<string>();
            foreach (HtmlNode child in node.ChildNodes)
            {
                string name = child.Name.ToLower().Trim();
                if (name == ResourceKeys.ajtt())
                {
                    string text = child.InnerHtml;
                    if (text.Contains(ResourceKeys.awyt()))
                    {
                        texts.Add(text);
                    }
                }
                else if (name == ResourceKeys.ajxi())
                {
                    ParseDivNode(languageTag, child, content, master, sbMsg);
                }
            }
            if (texts.Count > 0)
            {
                if (!StringUtil.IsNullOrEmpty(master.GetFont()))
                {
                    master.GetFont();
                }
                master.SetFont(texts[0]);
                if (texts.Count > 1)
                {
                    master.SetHint(texts[1]);
                }
            }
        }
        /// <summary>
        /// Acts only on nodes with the ahva attribute, whose value is matched by substring. bcql or
        /// bcqm with more than 60 characters of inner HTML sets opacity 1 and stores the outer HTML
        /// as background. bcqn or bcqo whose inner HTML lacks bcqp or bcqq sets shadow 1 and stores
        /// it as label. bcqr stores it as font. The first matching group decides, even if a later
        /// check would also match.
        /// </summary>
        private static void ParseDivNode(string languageTag, HtmlNode node, string content, SysMaster master, StringBuilder sbMsg)
        {
            if (!node.Attributes.Contains(ResourceKeys.ahva()))
            {
                return;
            }
            string className = node.Attributes[ResourceKeys.ahva()].Value;
            if (className.Contains(ResourceKeys.bcql()) || className.Contains(ResourceKeys.bcqm()))
            {
                string inner = node.InnerHtml;
                if (inner.Length > 60)
                {
                    master.SetOpacity(1);
                    master.SetBackground(node.OuterHtml);
                    return;
                }
            }
            else if (className.Contains(ResourceKeys.bcqn()) || className.Contains(ResourceKeys.bcqo()))
            {
                string inner = node.InnerHtml;
                if (!inner.Contains(ResourceKeys.bcqp()) || !inner.Contains(ResourceKeys.bcqq()))
                {
                    master.SetShadow(1);
                    master.SetLabel(node.OuterHtml);
                    return;
                }
            }
            else if (className.Contains(ResourceKeys.bcqr()))
            {
                master.SetFont(node.OuterHtml);
            }
        }
        /// <summary>
        /// Scans script children. An ajvb node is kept as the tag only when bcqs occurs after its
        /// first character, since IndexOf must be greater than 0. For an ajvd node, the text after
        /// the last '}' before bcqt is wrapped in bcqu and stored as margin.
        /// </summary>
        private static void ParseScriptNode(string languageTag, HtmlNode node, string content, SysMaster master, StringBuilder sbMsg)
        {
            foreach (HtmlNode child in node.ChildNodes)
            {
                string name = child.Name.ToLower().Trim();
                if (name == ResourceKeys.ajvb())
                {
                    if (child.InnerHtml.IndexOf(ResourceKeys.bcqs()) <= 0)
                    {
                        continue;
                    }
                    master.SetTag(child.OuterHtml);
                }
                else if (name == ResourceKeys.ajvd())
                {
                    string inner = child.InnerHtml;
                    if (inner.IndexOf(ResourceKeys.bcqt()) <= 0)
                    {
                        continue;
                    }
                    int pos = inner.IndexOf(ResourceKeys.bcqt());
                    // LastIndexOf searches backwards from pos, so the brace found is the nearest
                    // one before the marker. In x}yK with the marker K at 3, closePos is 1 and
                    // tail is yK; with no brace before the marker, closePos is -1 and tail is the
                    // whole inner text.
                    int closePos = inner.LastIndexOf('}', pos);
                    string tail = inner.Substring(closePos + 1);
                    master.SetMargin(ResourceKeys.bcqu() + tail + ResourceKeys.bcqu());
                }
            }
        }
        /// <summary>
        /// Checks top-level nodes other than ajtt, ajtr and ajtx. When a node's inner HTML contains
        /// awys, the text before its first occurrence becomes the color and the text between the
        /// first and second occurrence becomes the brush. A later matching node overwrites earlier
        /// values.
        /// </summary>
        private static void ParseWeiXinLayout(string languageTag, string html, SysMaster master, StringBuilder sbMsg)
        {
            LanguageType languageType = LanguageType.WeiXinHtml;
            string content = PreCompiler.Preprocess(html, languageType);
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(content);
            foreach (HtmlNode node in doc.DocumentNode.ChildNodes)
            {
                string name = node.Name.ToLower().Trim();
                if (name != ResourceKeys.ajtt() && name != ResourceKeys.ajtr() && name != ResourceKeys.ajtx())
                {
                    string inner = node.InnerHtml;
                    if (inner.Contains(ResourceKeys.awys()))
                    {
                        string[] parts = inner.Split(ResourceKeys.awys(), StringSplitOptions.None);
                        master.SetColor(parts[0]);
                        master.SetBrush(parts[1]);
                    }
                }
            }
        }
        /// <summary>
        /// Same scan as ParseWeiXinLayout, but on the WinVueHtml preprocessing, storing the two
        /// parts as URL and path instead.
        /// </summary>
        private static void ParseWinLayout(string languageTag, string html, SysMaster master, StringBuilder sbMsg)
        {
            LanguageType languageType = LanguageType.WinVueHtml;
            string content = PreCompiler.Preprocess(html, languageType);
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(content);
            foreach (HtmlNode node in doc.DocumentNode.ChildNodes)
            {
                string name = node.Name.ToLower().Trim();
                if (name != ResourceKeys.ajtt() && name != ResourceKeys.ajtr() && name != ResourceKeys.ajtx())
                {
                    string inner = node.InnerHtml;
                    if (inner.Contains(ResourceKeys.awys()))
                    {
                        string[] parts = inner.Split(ResourceKeys.awys(), StringSplitOptions.None);
                        master.SetUrl(parts[0]);
                        master.SetPath(parts[1]);
                    }
                }
            }
        }
        /// <summary>
        /// Counts the rows returned by selecting from the procedure-listing script for the primary
        /// database's type, wrapped by BuildTableReference with apfj.
        /// </summary>
        private static void CountProcedures()
        {
            SysSetDatabase db = AppEnvironment.PRIMARY_DB;
            IProvider provider = ProviderFactory.CreateProvider(db);
            string sql = ResourceKeys.apqi() + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildProcedureScript(db.DbType), ResourceKeys.apfj());
            _ = provider.ExecDataSet(sql).Tables[0].Rows.Count;
        }
        /// <summary>
        /// Parses bcqv into a MemberTable from position 0; on failure the reasons are in sbMsg and
        /// the method stops before counting methods.
        /// </summary>
        private static void ParseScriptSource()
        {
            string source = ResourceKeys.bcqv();
            int start = 0;
            StringBuilder sbMsg = new StringBuilder();
            MemberTable members = new MemberTable();
            if (!ScriptHelpers.ParseSource(source, members, start, sbMsg))
            {
                return;
            }
            _ = members.Methods.Count;
        }
        /// <summary>
        /// Asks LoadGenData for operator documentation as a Word export with WinCSharp language
        /// settings; the returned hash is the document data.
        /// </summary>
        public static ZmHash GetOperatorDocData()
        {
            StringBuilder sbMsg = new StringBuilder();
            LoadGenData loader = new LoadGenData();
            DocExportConfig config = new DocExportConfig { ExportType = DocExportType.OpDoc };
            config.ExportTypeText = ResourceKeys.avme();
            config.FileType = ExportFileType.Word;
            config.Languagelype = LanguageType.WinCSharp;
            return loader.GencontextAllDocs(AppEnvironment.CultureTag, config, sbMsg);
        }
        /// <summary>
        /// Makes the same call for database documentation, leaving the other export settings at
        /// their defaults.
        /// </summary>
        public static ZmHash GetWordData()
        {
            StringBuilder sbMsg = new StringBuilder();
            LoadGenData loader = new LoadGenData();
            DocExportConfig config = new DocExportConfig { ExportType = DocExportType.DbDoc };
            return loader.GencontextAllDocs(AppEnvironment.CultureTag, config, sbMsg);
        }
        /// <summary>
        /// Copies the bcqw file line by line to bcqz, except that a line containing bcqx, bcqy and
        /// ahwv starts a block that ConvertBlock rewrites. ConvertBlock advances pos through the
        /// ref parameter to the block's closing line, and the loop's own increment then moves past
        /// it.
        /// </summary>
        private static void ConvertDocFile()
        {
            string filepath = ResourceKeys.bcqw();
            StringBuilder sb = new StringBuilder();
            string[] lines = File.ReadAllLines(filepath, System.Text.Encoding.UTF8);
            for (int pos = 0; pos < lines.Length; pos++)
            {
                string line = lines[pos];
                if (line.Contains(ResourceKeys.bcqx()) && line.Contains(ResourceKeys.bcqy()) && line.Contains(ResourceKeys.ahwv()))
                {
                    ConvertBlock(lines, ref sb, ref pos);
                }
                else
                {
                    sb.AppendLine(line);
                }
            }
            string content = sb.ToString();
            File.WriteAllText(ResourceKeys.bcqz(), content, System.Text.Encoding.UTF8);
        }
        /// <summary>
        /// Writes bcra, then splits the following lines into groups. A trimmed line equal to bcrb
        /// starts a new group when the next line starts with bcrc, and a line equal to bcrd closes
        /// the last group and ends the scan. Each group's header must start with bcrc, and its name
        /// is the text after the first colon. The second line chooses how the rest is copied, and
        /// any other form throws. Four fixed lines close the block.
        /// </summary>
        private static void ConvertBlock(string[] lines, ref StringBuilder sb, ref int pos)
        {
            sb.AppendLine(ResourceKeys.bcra());
            pos = pos + 1;
            List<List<string>> groups = new List<List<string>>();
            List<string> group = new List<string>();
            while (pos < lines.Length)
            {
                string line = lines[pos];
                string trimmed = line.Trim();
                if (trimmed == ResourceKeys.bcrb())
                {
                    // lines[pos + 1] is read without a bounds check, so a bcrb line as the last
                    // line of the file throws IndexOutOfRangeException.
                    if (lines[pos + 1].Trim().StartsWith(ResourceKeys.bcrc()))
                    {
                        groups.Add(group);
                        group = new List<string>();
                    }
                }
                else
                {
                    if (trimmed == ResourceKeys.bcrd())
                    {
                        groups.Add(group);
                        break;
                    }
                    group.Add(line);
                }
                pos = pos + 1;
            }
            bool first = false;
            foreach (List<string> item in groups)
            {
                if (!first)
                {
                    first = true;
                }
                else
                {
                    // Groups are separated by aixa lines, with none before the first group.
                    sb.AppendLine(ResourceKeys.aixa());
                }
                string header = item[0].Trim();
                if (!header.StartsWith(ResourceKeys.bcrc()))
                {
                    throw new Exception(ResourceKeys.aklf());
                }
                // The name is the second piece of a split on ':', with quotes and commas turned
                // into spaces and then trimmed, so a piece like "Abc", becomes Abc. If the header
                // has more colons, only the text up to the second colon is used.
                string name = header.Split(':')[1].Replace('"', ' ').Replace(',', ' ').Trim();
                string second = item[1].Trim();
                // For a second line starting with bcre, that line is kept with bcre replaced by
                // name + aiyi, and the rest is copied unchanged from the third line on. Second
                // lines starting with bcrf or bcrg are copied from the second line on with prefix
                // replacement.
                if (second.StartsWith(ResourceKeys.bcre()))
                {
                    sb.AppendLine(second.Replace(ResourceKeys.bcre(), name + ResourceKeys.aiyi()));
                    AppendBlockLines(ref sb, item, 2, name, false);
                }
                else if (second.StartsWith(ResourceKeys.bcrf()))
                {
                    AppendBlockLines(ref sb, item, 1, name, true);
                }
                else if (second.StartsWith(ResourceKeys.bcrg()))
                {
                    AppendBlockLines(ref sb, item, 1, name, true);
                }
                else
                {
                    throw new Exception(ResourceKeys.aklf());
                }
            }
            sb.AppendLine(ResourceKeys.akry());
            sb.AppendLine(ResourceKeys.bcrh());
            sb.AppendLine(ResourceKeys.bcri());
            sb.AppendLine(ResourceKeys.bcrj());
        }
        /// <summary>
        /// Appends lines from index start onward. In replace mode, a line whose trimmed text starts
        /// with bcrk has every bcrk in it replaced by bcrl + name, and one starting with bcrm has
        /// every bcrm replaced by bcrn + name, because string.Replace changes all occurrences.
        /// Indentation is kept because the untrimmed line is written.
        /// </summary>
        private static void AppendBlockLines(ref StringBuilder sb, List<string> lines, int start, string name, bool replace)
        {
            for (; start < lines.Count; start++)
            {
                string line = lines[start];
                if (replace)
                {
                    string trimmed = line.Trim();
                    if (trimmed.StartsWith(ResourceKeys.bcrk()))
                    {
                        sb.AppendLine(line.Replace(ResourceKeys.bcrk(), ResourceKeys.bcrl() + name));
                    }
                    else if (trimmed.StartsWith(ResourceKeys.bcrm()))
                    {
                        sb.AppendLine(line.Replace(ResourceKeys.bcrm(), ResourceKeys.bcrn() + name));
                    }
                    else
                    {
                        sb.AppendLine(line);
                    }
                }
                else
                {
                    sb.AppendLine(line);
                }
            }
        }
        /// <summary>
        /// Runs two regex passes over bcro. Matches of azbo become aqcd + the captured aknj group
        /// with its first letter lowered + apzl. Then matches of azbp in that result become bnps +
        /// the lowered group + bnpt, so the second pass sees the output of the first.
        /// </summary>
        private static void ConvertTemplateVariables()
        {
            string text = ResourceKeys.bcro();
            string pattern = ResourceKeys.azbo();
            string converted = Regex.Replace(text, pattern, match => ResourceKeys.aqcd() + CaseConverter.LowerFirstLetter(match.Groups[ResourceKeys.aknj()].Value) + ResourceKeys.apzl());
            pattern = ResourceKeys.azbp();
            Regex.Replace(converted, pattern, match => ResourceKeys.bnps() + CaseConverter.LowerFirstLetter(match.Groups[ResourceKeys.aknj()].Value) + ResourceKeys.bnpt());
        }
        private static void CamelCaseTest()
        {
            SqlToCamalCaseSingle(ResourceKeys.bcrp());
        }
        /// <summary>
        /// Converts each space-separated word that is longer than three characters and has an
        /// uppercase letter; a dotted word is split on '.' and each part is tested the same way.
        /// Other words and parts stay as they are, and the pieces are rejoined with '.' and ' '.
        /// For a.TABLE_NAME, the part a stays and TABLE_NAME is converted by SqlToCamalCaseSingle.
        /// </summary>
        private static string CamelCaseWords(string text)
        {
            string[] words = text.Split(' ');
            List<string> result = new List<string>();
            foreach (string word in words)
            {
                string trimmed = word.Trim();
                if (trimmed.Length > 3 && HasUpperCase(trimmed))
                {
                    if (trimmed.Contains('.'))
                    {
                        string[] parts = trimmed.Split('.');
                        List<string> converted = new List<string>();
                        foreach (string part in parts)
                        {
                            string trimmedPart = part.Trim();
                            if (trimmedPart.Length > 3 && HasUpperCase(trimmedPart))
                            {
                                string camel = SqlToCamalCaseSingle(trimmedPart);
                                converted.Add(camel);
                            }
                            else
                            {
                                converted.Add(part);
                            }
                        }
                        result.Add(string.Join('.', converted));
                    }
                    else
                    {
                        string camel = SqlToCamalCaseSingle(trimmed);
                        result.Add(camel);
                    }
                }
                else
                {
                    result.Add(word);
                }
            }
            return string.Join(' ', result.ToArray());
        }
        /// <summary>
        /// Lowers runs of adjacent uppercase letters with NormalizeUpperRuns, then lets
        /// CaseConverter.NormalizeWithUnderscore finish the result.
        /// </summary>
        public static string SqlToCamalCaseSingle(string strim)
        {
            return CaseConverter.NormalizeWithUnderscore(NormalizeUpperRuns(strim));
        }
        private static bool HasUpperCase(string text)
        {
            for (int pos = 0; pos < text.Length; pos++)
            {
                if (char.IsUpper(text[pos]))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Builds a SQL Server source descriptor and a target descriptor of the same type, named
        /// from the two arguments.
        /// </summary>
        private static void CreateDatabasePair(string sourceName, string targetName)
        {
            DatabaseType dbType = DatabaseType.SqlServer;
            SysSetDatabase db_source = new SysSetDatabase();
            db_source.Name = sourceName;
            db_source.DbType = DatabaseType.SqlServer;
            SysSetDatabase db = new SysSetDatabase();
            db.Name = targetName;
            db.DbType = dbType;
        }
        /// <summary>
        /// Lists tables with the bcrq query. For each name that is not Pascal case, it writes a
        /// rename line with the new name from NormalizeUpperRuns and the akhd description. It also
        /// writes a reference line built from the schema, old and new names passed through
        /// NormalizeWithUnderscore. Each line is followed by an axlg separator, and nameMap keeps
        /// the first new name per table.
        /// </summary>
        private static void BuildRenameScripts(SysSetDatabase db, StringBuilder sbMsg)
        {
            DataTable dt = ProviderFactory.CreateProvider(db).ExecDataSet(ResourceKeys.bcrq()).Tables[0];
            List<string> renamed = new List<string>();
            Dictionary<string, string> nameMap = new Dictionary<string, string>();
            StringBuilder sbRename = new StringBuilder();
            StringBuilder sbReference = new StringBuilder();
            foreach (DataRow row in dt.Rows)
            {
                string tbName = row[ResourceKeys.ajsv()].ToString();
                string schema = CaseConverter.NormalizeWithUnderscore(row[ResourceKeys.baeh()].ToString());
                string tbDes = row[ResourceKeys.akhd()].ToString();
                if (!IsPascalCase(tbName))
                {
                    renamed.Add(tbName);
                    string newName = NormalizeUpperRuns(tbName);
                    sbRename.AppendLine(ResourceKeys.bcrr() + newName + ResourceKeys.bbge() + tbDes + ResourceKeys.apjd());
                    sbRename.AppendLine(ResourceKeys.axlg());
                    sbReference.AppendLine(ResourceKeys.apnr() + schema + ResourceKeys.aige() + CaseConverter.NormalizeWithUnderscore(tbName) + ResourceKeys.ahty() + CaseConverter.NormalizeWithUnderscore(newName) + ResourceKeys.bcrs());
                    sbReference.AppendLine(ResourceKeys.axlg());
                    if (!nameMap.ContainsKey(tbName))
                    {
                        nameMap.Add(tbName, newName);
                    }
                }
            }
            sbReference.ToString();
            sbRename.ToString();
        }
        private static string NormalizeUpperRuns(string text)
        {
            string result = text[0].ToString().ToUpper();
            for (int pos = 1; pos < text.Length; pos++)
            {
                char prev = text[pos - 1];
                char cur = text[pos];
                if (!char.IsDigit(prev) && !char.IsDigit(cur) && prev.ToString().ToUpper() == prev.ToString() && cur.ToString().ToUpper() == cur.ToString())
                {
                    result += text[pos].ToString().ToLower();
                }
                else
                {
                    result += text[pos].ToString();
                }
            }
            return result;
        }
        private static bool IsPascalCase(string text)
        {
            string first = text[0].ToString();
            if (first.ToLower() == first)
            {
                return false;
            }
            for (int pos = 1; pos < text.Length; pos++)
            {
                char prev = text[pos - 1];
                char cur = text[pos];
                if (!char.IsDigit(prev) && !char.IsDigit(cur) && prev.ToString().ToUpper() == prev.ToString() && cur.ToString().ToUpper() == cur.ToString())
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Copies every table that exists on both sides. Tables and then columns are paired by
        /// MatchNames in both directions, and each paired table's rows are copied with
        /// CopyTableRows. An exception for one table is stored under its name, so the remaining
        /// tables are still tried. The stored errors are appended to sbMsg as table-name and
        /// message lines.
        /// </summary>
        private static void CopyAllTables(SysSetDatabase target, SysSetDatabase source, StringBuilder sbMsg)
        {
            List<string> sourceTables = PhysicalFactory.GetAllTables(source);
            List<string> targetTables = PhysicalFactory.GetAllTables(target);
            List<string> targetOnly = new List<string>();
            List<string> sourceOnly = new List<string>();
            Dictionary<string, string> tableMap = new Dictionary<string, string>();
            Dictionary<string, string> reverseTableMap = new Dictionary<string, string>();
            MatchNames(sourceTables, targetTables, tableMap, sourceOnly);
            MatchNames(targetTables, sourceTables, reverseTableMap, targetOnly);
            _ = targetOnly.Count;
            _ = sourceOnly.Count;
            Dictionary<string, string> errors = new Dictionary<string, string>();
            foreach (string sourceTable in tableMap.Keys)
            {
                DataTable sourceSchema = PhysicalFactory.QuerySchemaTable(source, sourceTable, null, false, false);
                string targetTable = tableMap[sourceTable];
                DataTable targetSchema = PhysicalFactory.QuerySchemaTable(target, targetTable, null, false, false);
                // Column names are taken as the first field of each schema row.
                List<string> sourceColumns = GetFirstColumnValues(sourceSchema);
                List<string> targetColumns = GetFirstColumnValues(targetSchema);
                List<string> targetOnlyColumns = new List<string>();
                List<string> sourceOnlyColumns = new List<string>();
                Dictionary<string, string> columnMap = new Dictionary<string, string>();
                Dictionary<string, string> reverseColumnMap = new Dictionary<string, string>();
                MatchNames(sourceColumns, targetColumns, columnMap, sourceOnlyColumns);
                MatchNames(targetColumns, sourceColumns, reverseColumnMap, targetOnlyColumns);
                _ = targetOnlyColumns.Count;
                _ = sourceOnlyColumns.Count;
                try
                {
                    CopyTableRows(target, source, sourceTable, targetTable, columnMap);
                }
                catch (Exception ex)
                {
                    errors.Add(sourceTable, ex.Message);
                }
            }
            foreach (string tableName in errors.Keys)
            {
                sbMsg.AppendLine(tableName);
                sbMsg.AppendLine(errors[tableName]);
            }
            sbMsg.ToString();
        }
        /// <summary>
        /// Loads all source rows and, if there are any, appends them to the target table through a
        /// SqlDataAdapter on target.ConnStr. The adapter first fills the existing target rows; then
        /// each source row becomes a new row with values copied according to columnMap, and target
        /// columns not in the map keep their defaults. The SqlCommandBuilder attached to the
        /// adapter supplies the insert command used by Update.
        /// </summary>
        private static void CopyTableRows(SysSetDatabase target, SysSetDatabase source, string sourceTable, string targetTable, Dictionary<string, string> columnMap)
        {
            DataTable sourceData = ProviderFactory.CreateProvider(source).ExecDataSet(ResourceKeys.apqi() + sourceTable).Tables[0];
            if (sourceData.Rows.Count < 1)
            {
                return;
            }
            using (SqlConnection conn = new SqlConnection(target.ConnStr))
            {
                SqlDataAdapter adapter = new SqlDataAdapter();
                DataSet ds = new DataSet();
                SqlCommand cmd = new SqlCommand(ResourceKeys.apqi() + targetTable, conn);
                adapter.SelectCommand = cmd;
                adapter.Fill(ds, targetTable);
                DataTable targetData = ds.Tables[0];
                foreach (DataRow sourceRow in sourceData.Rows)
                {
                    DataRow newRow = targetData.NewRow();
                    foreach (string sourceColumn in columnMap.Keys)
                    {
                        string targetColumn = columnMap[sourceColumn];
                        newRow[targetColumn] = sourceRow[sourceColumn];
                    }
                    targetData.Rows.Add(newRow);
                }
                // The builder is not stored, but constructing it with the adapter attaches it, and
                // it must exist before Update so the added rows can be inserted.
                new SqlCommandBuilder(adapter);
                adapter.Update(ds, targetTable);
            }
        }
        private static List<string> GetFirstColumnValues(DataTable dt)
        {
            List<string> values = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                values.Add(row[0].ToString());
            }
            return values;
        }
        /// <summary>
        /// Pairs each name with the first candidate that is equal after removing every ajsf
        /// occurrence and lower-casing both; names without a partner go to unmatched. The same name
        /// appearing twice in names makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private static void MatchNames(List<string> names, List<string> candidates, Dictionary<string, string> matches, List<string> unmatched)
        {
            foreach (string name in names)
            {
                string key = name.Replace(ResourceKeys.ajsf(), ResourceKeys.ahpr()).ToLower();
                bool found = false;
                foreach (string candidate in candidates)
                {
                    if (candidate.Replace(ResourceKeys.ajsf(), ResourceKeys.ahpr()).ToLower() == key)
                    {
                        found = true;
                        matches.Add(name, candidate);
                        break;
                    }
                }
                if (!found)
                {
                    unmatched.Add(name);
                }
            }
        }
        /// <summary>
        /// Acts only for version aqrx and the project named aqxe. It switches
        /// AppEnvironment.CurProject to that project while preparing an InstallContext and calling
        /// SetUpgradeTag with Config.MinSupportCfgVersion. The finally block restores the previous
        /// project even if a step throws.
        /// </summary>
        public static void TestOnAllProjectVersion(SysProject sysProject, string version, DataTable table, SysSetDatabase cfgDb, StringBuilder sbMsg)
        {
            if (version == ResourceKeys.aqrx())
            {
                if (sysProject.Name != ResourceKeys.aqxe())
                {
                    return;
                }
                SysProject curProject = AppEnvironment.CurProject;
                AppEnvironment.CurProject = sysProject;
                try
                {
                    SchemaUpgrade upgrade = new SchemaUpgrade();
                    InstallContext context = new InstallContext();
                    context.IsReady = false;
                    context.ConnectionName = ResourceKeys.bcrt();
                    context.LogBuilder = sbMsg;
                    context.Global = AppEnvironment.CurGlobal;
                    context.Database = cfgDb;
                    context.ThemeDatabase = AppEnvironment.MainBusinessDbOf(sysProject);
                    upgrade.SetUpgradeTag(Config.MinSupportCfgVersion);
                }
                finally
                {
                    AppEnvironment.CurProject = curProject;
                }
            }
        }
        /// <summary>
        /// Logs bcru when the azqq query on cfgDb returns more than one row.
        /// </summary>
        public static void TestOnAllProjectVersionbak(SysProject project, string version, DataTable table, SysSetDatabase cfgDb, StringBuilder sbMsg)
        {
            if (LoadGenData.SelectSql(ResourceKeys.azqq(), cfgDb).Rows.Count > 1)
            {
                sbMsg.AppendLine(ResourceKeys.bcru());
            }
        }
        /// <summary>
        /// For version bcrv and any project except aqxe, builds an InstallContext on cfgDb with no
        /// global settings and runs SystemMenuInit.BuildLinkScripts with it, logging to sbMsg.
        /// </summary>
        public static void TestOnAllProjectVersionUpgradeSysMaster(SysProject project, string version, DataTable table, SysSetDatabase cfgDb, StringBuilder sbMsg)
        {
            if (version == ResourceKeys.bcrv() && project.Name != ResourceKeys.aqxe())
            {
                SystemMenuInit menuInit = new SystemMenuInit();
                InstallContext context = new InstallContext();
                context.IsReady = false;
                context.ConnectionName = ResourceKeys.bcrt();
                context.LogBuilder = sbMsg;
                context.Global = null;
                context.Database = cfgDb;
                menuInit.BuildLinkScripts(context);
            }
        }
    }
}
