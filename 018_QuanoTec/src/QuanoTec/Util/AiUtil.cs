/*
 * Turns free-text replies from a chat model into table, column and pick-list definitions, and then
 * saves them as tables, forms and menus. The request methods build a message list and a system
 * prompt and send them through an IAiBigModelConnector chosen by type. MessageToJsonHash pulls the
 * JSON object out of the reply text. AddSingleFunDataCore then walks that hash into SysSetTable
 * and SysSetColumn models and collects them, with any static pick lists, in a shared
 * InitDataContent. CheckAndRepairData should run once every table has been parsed, because it
 * resolves column references against the whole tableList and adds dynamic pick lists.
 * GenerateFormsCore then saves static pick lists, then tables with their menus, then dynamic pick
 * lists, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Core;
using TalreLio.connector;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using Core;
using Services;
using Utilities;
using App.Export;
using QuanoTec.Sys.Provider;

namespace QuanoTec.Util
{
    /// <summary>
    /// Stateless static helpers, apart from the isTest switch. Each request method builds its own
    /// connector, so no connection is shared between calls.
    /// </summary>
    public class AiUtil
    {
        #region 通义千问大模型
        /// <summary>
        /// Type keys compared with StringUtil.Equal in getAiModelConnectorByType and
        /// getAiModelNameByType. Any type that matches none of dashscope, openaiGpt or selfModel
        /// gets the baiduBce connector and the "default" model name.
        /// </summary>
        private const string modeltype_baiduBce = "baiduBce";
        private const string modeltype_dashscope = "dashscope";
        private const string modeltype_openaiGpt = "openaiGpt";
        private const string modeltype_selfModel = "selfModel";
        private const string msgtype_completions_pro = "completions_pro";
        private const string modelname_qwen_Turbo = "qwen-turbo";
        private const string modelname_opeai_gpt35 = "gpt-3.5-turbo";
        private const string modelname_default = "default";

        /// <summary>
        /// Two-round tool-calling exchange. The first request declares one function schema in
        /// postData under fld_tools. If the reply asks for a tool call, the assistant message and a
        /// tool answer are appended and the same schema is sent again. The second reply is not
        /// read.
        /// </summary>
        internal static void RunCompletionsDemo()
        {
            var connector = new dashscopeConnector();
            connector.ClientId = ConstMsg.pn_stringnull;
            connector.ClientSecret = Settings.ali_api_key;
            connector.ModelName = ConstMsg.pn_demo_completion_model;
            var messages = new ZmHashList();
            var userMsg = new ZmHash();
            userMsg.Add(ConstMsg.S_ROLE, ConstMsg.A_ROLE);
            string location = ConstMsg.pn_demo_location;
            userMsg.Add(ConstMsg.S_CONTENT, ConstMsg.pn_demo_weather_ask + location + ConstMsg.pn_demo_weather_ask_end);
            messages.Add(userMsg);
            var postData = new ZmHash();
            // The schema nests as tools → tool{type, function} → function{name, description,
            // parameters} → parameters{type object, properties, required}, where required lists
            // fld_location.
            var tools = new ZmHashList();
            var tool = new ZmHash();
            tool.Add(ConstMsg.fld_type, ConstMsg.fld_function);
            var function = new ZmHash();
            function.Add(ConstMsg.fld_name, ConstMsg.pn_demo_weather_fun);
            function.Add(ConstMsg.fld_description, ConstMsg.pn_demo_weather_fun_desc);
            var parameters = new ZmHash();
            parameters.Add(ConstMsg.fld_type, ConstMsg.fld_object);
            var required = new ZmObjectList();
            var properties = new ZmHash();
            var locationProp = new ZmHash();
            locationProp.Add(ConstMsg.fld_type, ConstMsg.fld_string);
            locationProp.Add(ConstMsg.fld_description, ConstMsg.pn_demo_location_desc);
            properties.Add(ConstMsg.fld_location, locationProp);
            required.Add(ConstMsg.fld_location);
            parameters.Add(ConstMsg.fld_properties, properties);
            parameters.Add(ConstMsg.fld_required, required);
            function.Add(ConstMsg.fld_parameters, parameters);
            tool.Add(ConstMsg.fld_function, function);
            tools.Add(tool);
            postData.Add(ConstMsg.fld_tools, tools);
            var result = connector.getCompletionsResult(messages, ConstMsg.pn_demo_weather_sysmsg, postData);
            var toolCalls = result.GetHashListValue(ConstMsg.fld_tool_calls);
            // Only the first requested tool call is answered. Any others in the same reply are
            // ignored.
            if (toolCalls.Count > 0)
            {
                var func = toolCalls[0].GetHashValue(ConstMsg.fld_function);
                string funcName = func.GetStringValue(ConstMsg.fld_name);
                var toolMsg = new ZmHash();
                toolMsg.Add(ConstMsg.fld_name, funcName);
                toolMsg.Add(ConstMsg.S_ROLE, ConstMsg.fld_tool_role);
                var output = new ZmHash();
                output.Add(ConstMsg.fld_temperature, 25);
                output.Add(ConstMsg.fld_unit, ConstMsg.pn_demo_unit);
                // A message's content is a string, so the tool result hash is serialized to JSON
                // before it is attached.
                toolMsg.Add(ConstMsg.S_CONTENT, JsonHelper.HashToJson(output));
                var assistantMsg = result.GetHashValue(ConstMsg.fld_message);
                // The assistant message that made the call has to come before the tool message
                // that answers it, so the model can pair the answer with its request.
                messages.Add(assistantMsg);
                messages.Add(toolMsg);
                connector.getCompletionsResult(messages, ConstMsg.pn_demo_weather_sysmsg, postData);
            }
        }

        /// <summary>
        /// Multi-round tool loop. The model is given a table document and a function for asking
        /// about tables. Each round reads the requested table names and answers with a fuller
        /// database document for them. The loop ends only when a reply carries no tool calls.
        /// </summary>
        internal static void RunCompletionLoop()
        {
            string culturename = AppEnvironment.CultureTag;
            var tableNames = new List<string>() { ConstMsg.pn_demo_table1, ConstMsg.pn_demo_table2, ConstMsg.pn_demo_table3, ConstMsg.pn_demo_table4 };
            var loadGenData = new LoadGenData();
            // Four demo tables are described in the culture of the running app. The text becomes
            // part of the system message built below.
            string tableDoc = loadGenData.BuildTableDocument(culturename, false, tableNames).MsgContent;
            var connector = new dashscopeConnector();
            connector.ClientId = ConstMsg.pn_stringnull;
            connector.ClientSecret = Settings.ali_api_key;
            connector.ModelName = ConstMsg.pn_demo_completion_model;
            var messages = new ZmHashList();
            var userMsg = new ZmHash();
            userMsg.Add(ConstMsg.S_ROLE, ConstMsg.A_ROLE);
            userMsg.Add(ConstMsg.S_CONTENT, ConstMsg.pn_demo_db_question);
            messages.Add(userMsg);
            string sysmsg = ConstMsg.pn_demo_db_sysmsg + tableDoc;
            sysmsg += ConstMsg.pn_demo_db_sysmsg_end;
            var postData = new ZmHash();
            var tools = new ZmHashList();
            var tool = new ZmHash();
            tool.Add(ConstMsg.fld_type, ConstMsg.fld_function);
            var function = new ZmHash();
            function.Add(ConstMsg.fld_name, ConstMsg.pn_demo_tables_fun);
            function.Add(ConstMsg.fld_description, ConstMsg.pn_demo_tables_fun_desc);
            var parameters = new ZmHash();
            parameters.Add(ConstMsg.fld_type, ConstMsg.fld_object);
            var required = new ZmObjectList();
            var properties = new ZmHash();
            var namesProp = new ZmHash();
            namesProp.Add(ConstMsg.fld_type, ConstMsg.fld_string);
            namesProp.Add(ConstMsg.fld_description, ConstMsg.pn_demo_table_names_desc);
            properties.Add(ConstMsg.fld_table_names, namesProp);
            required.Add(ConstMsg.fld_table_names);
            parameters.Add(ConstMsg.fld_properties, properties);
            parameters.Add(ConstMsg.fld_required, required);
            function.Add(ConstMsg.fld_parameters, parameters);
            tool.Add(ConstMsg.fld_function, function);
            tools.Add(tool);
            postData.Add(ConstMsg.fld_tools, tools);
            var result = connector.getCompletionsResult(messages, sysmsg, postData);
            // Every pass appends one assistant message and one tool message, so the conversation
            // grows by two entries for each round-trip.
            while (true)
            {
                var toolCalls = result.GetHashListValue(ConstMsg.fld_tool_calls);
                if (toolCalls.Count <= 0)
                {
                    break;
                }
                var func = toolCalls[0].GetHashValue(ConstMsg.fld_function);
                string funcName = func.GetStringValue(ConstMsg.fld_name);
                // The function arguments come back as a JSON string inside the function hash, so
                // they are parsed a second time to get fld_table_names.
                string tables = JsonHelper.JsonToHash(func.GetStringValue(ConstMsg.fld_arguments)).GetStringValue(ConstMsg.fld_table_names);
                // A call to any other function, or one with empty names, is answered with
                // pn_demo_no_table instead of a document.
                string output = ConstMsg.pn_demo_no_table;
                if (funcName == ConstMsg.pn_demo_tables_fun && !string.IsNullOrEmpty(tables))
                {
                    tables = tables.Trim();
                    // Names are split on ConstMsg.comma. Each piece is reshaped with ToCamelCase
                    // and then UpperFirstLetter before BuildDbDoc looks it up.
                    string[] names = tables.Split(ConstMsg.comma, StringSplitOptions.None);
                    var tableList = new List<string>();
                    foreach (string name in names)
                    {
                        tableList.Add(CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(name)));
                    }
                    var docLoader = new LoadGenData();
                    output = docLoader.BuildDbDoc(culturename, tableList).MsgContent;
                }
                var toolMsg = new ZmHash();
                toolMsg.Add(ConstMsg.fld_name, funcName);
                toolMsg.Add(ConstMsg.S_ROLE, ConstMsg.fld_tool_role);
                toolMsg.Add(ConstMsg.S_CONTENT, output);
                var assistantMsg = result.GetHashValue(ConstMsg.fld_message);
                messages.Add(assistantMsg);
                messages.Add(toolMsg);
                // result is replaced here, so the next pass checks the new reply for further tool
                // calls.
                result = connector.getCompletionsResult(messages, sysmsg, postData);
            }
        }

        /// <summary>
        /// One-shot chat with no tools. The system message wraps the database document of three
        /// demo tables between pn_demo_chat_sysmsg and its end text. The returned message is not
        /// used.
        /// </summary>
        internal static void RunChatPrompt()
        {
            var connector = new dashscopeConnector();
            connector.ClientId = ConstMsg.pn_stringnull;
            connector.ClientSecret = Settings.ali_api_key;
            connector.ModelName = ConstMsg.pn_demo_chat_model;
            var messages = new ZmHashList();
            var userMsg = new ZmHash();
            userMsg.Add(ConstMsg.S_ROLE, ConstMsg.A_ROLE);
            userMsg.Add(ConstMsg.S_CONTENT, ConstMsg.pn_demo_db_question);
            messages.Add(userMsg);
            string culturename = AppEnvironment.CultureTag;
            var tableNames = new List<string>() { ConstMsg.pn_demo_table1, ConstMsg.pn_demo_table2, ConstMsg.pn_demo_table3 };
            var loadGenData = new LoadGenData();
            string dbDoc = loadGenData.BuildDbDoc(culturename, tableNames).MsgContent;
            string sysmsg = ConstMsg.pn_demo_chat_sysmsg + dbDoc;
            sysmsg += ConstMsg.pn_demo_chat_sysmsg_end;
            connector.getChatResult(messages, sysmsg);
        }

        /// <summary>
        /// Same one-shot chat as RunChatPrompt, but the system message is built in a fixed order:
        /// part1, header, part2, footer, part3, database document, part4.
        /// </summary>
        internal static void RunChatWithPrompts()
        {
            var connector = new dashscopeConnector();
            connector.ClientId = ConstMsg.pn_stringnull;
            connector.ClientSecret = Settings.ali_api_key;
            connector.ModelName = ConstMsg.pn_demo_chat_model;
            var messages = new ZmHashList();
            var userMsg = new ZmHash();
            userMsg.Add(ConstMsg.S_ROLE, ConstMsg.A_ROLE);
            userMsg.Add(ConstMsg.S_CONTENT, ConstMsg.pn_demo_prompt_question);
            messages.Add(userMsg);
            string culturename = AppEnvironment.CultureTag;
            var tableNames = new List<string>() { ConstMsg.pn_demo_table1, ConstMsg.pn_demo_table2, ConstMsg.pn_demo_table3 };
            var loadGenData = new LoadGenData();
            string dbDoc = loadGenData.BuildDbDoc(culturename, tableNames).MsgContent;
            string sysmsg = ConstMsg.pn_demo_prompt_part1 + GetPromptHeader();
            sysmsg = sysmsg + ConstMsg.pn_demo_prompt_part2 + GetPromptFooter();
            sysmsg = sysmsg + ConstMsg.pn_demo_prompt_part3 + dbDoc;
            sysmsg += ConstMsg.pn_demo_prompt_part4;
            connector.getChatResult(messages, sysmsg);
        }

        /// <summary>
        /// Gives the footer text that RunChatWithPrompts puts between part2 and part3.
        /// </summary>
        internal static string GetPromptFooter()
        {
            return ConstMsg.pn_prompt_footer;
        }

        /// <summary>
        /// Gives the header text that RunChatWithPrompts puts after part1.
        /// </summary>
        internal static string GetPromptHeader()
        {
            return ConstMsg.pn_prompt_header;
        }

        /// <summary>
        /// Sends content through ChatText and tries to read JSON from the reply. If parsing works,
        /// the returned message holds the parsed hash under fld_data and the raw reply text as
        /// MsgContent. A failed chat or a failed parse is returned as it is.
        /// </summary>
        public static ZmReturnMsg chatCssStyles(ZmHashList messages, ZmHash postData, string content)
        {
            var cmsg = ChatText(content);
            if (cmsg.IsStatusOk())
            {
                var msg = MessageToJsonHash(cmsg.MsgContent);
                if (msg.IsStatusOk())
                {
                    msg.MsgContent = cmsg.MsgContent;
                }
                return msg;
            }
            return cmsg;
        }

        /// <summary>
        /// Runs ChatText once on a fixed sample text and ignores the result.
        /// </summary>
        internal static void RunTextSample()
        {
            ChatText(ConstMsg.pn_demo_sample_text);
        }

        /// <summary>
        /// Starts a new single-message conversation on every call, with the dashscope connector and
        /// the demo chat model. The system prompt is seven fixed parts joined in order, with the
        /// prefix after the first part. The connector's result is returned unchanged.
        /// </summary>
        internal static ZmReturnMsg ChatText(string content)
        {
            var connector = new dashscopeConnector();
            connector.ClientId = ConstMsg.pn_stringnull;
            connector.ClientSecret = Settings.ali_api_key;
            connector.ModelName = ConstMsg.pn_demo_chat_model;
            var messages = new ZmHashList();
            var userMsg = new ZmHash();
            userMsg.Add(ConstMsg.S_ROLE, ConstMsg.A_ROLE);
            userMsg.Add(ConstMsg.S_CONTENT, content);
            messages.Add(userMsg);
            string sysmsg = ConstMsg.pn_css_prompt_1 + GetPromptPrefix();
            sysmsg += ConstMsg.pn_css_prompt_2;
            sysmsg += ConstMsg.pn_css_prompt_3;
            sysmsg += ConstMsg.pn_css_prompt_4;
            sysmsg += ConstMsg.pn_css_prompt_5;
            sysmsg += ConstMsg.pn_css_prompt_6;
            sysmsg += ConstMsg.pn_css_prompt_7;
            return connector.getChatResult(messages, sysmsg);
        }

        internal static string GetPromptPrefix()
        {
            return ConstMsg.pn_prompt_prefix;
        }

        /// <summary>
        /// Sends one multimodal user message. Its content is a list, not a string, made of an image
        /// item and a text question. The image file is read from disk and inlined as a base64 data
        /// URL behind pn_base64_image_prefix.
        /// </summary>
        internal static void RunFileUpload()
        {
            var connector = new dashscopeConnector();
            connector.ClientId = ConstMsg.pn_stringnull;
            connector.ClientSecret = Settings.ali_api_key;
            connector.ModelName = ConstMsg.pn_demo_chat_model;
            var messages = new ZmHashList();
            var userMsg = new ZmHash();
            userMsg.Add(ConstMsg.S_ROLE, ConstMsg.A_ROLE);
            var contentList = new ZmHashList();
            var imageItem = new ZmHash();
            imageItem.Add(ConstMsg.fld_type, ConstMsg.fld_image_url);
            var imageUrl = new ZmHash();
            byte[] fileBytes = ZmFile.ReadAllBytes(ConstMsg.pn_demo_image_file);
            string url = ConstMsg.pn_base64_image_prefix + CryptUtil.ByteArrayToBase64String(fileBytes);
            imageUrl.Add(ConstMsg.fld_url, url);
            imageItem.Add(ConstMsg.fld_image_url, imageUrl);
            contentList.Add(imageItem);
            var textItem = new ZmHash();
            textItem.Add(ConstMsg.fld_type, ConstMsg.text);
            textItem.Add(ConstMsg.text, ConstMsg.pn_demo_image_question);
            contentList.Add(textItem);
            userMsg.Add(ConstMsg.S_CONTENT, contentList);
            messages.Add(userMsg);
            connector.getChatResult(messages, ConstMsg.pn_demo_image_sysmsg);
        }

        /// <summary>
        /// Same multimodal request as RunFileUpload, but the image comes from the caller's bytes
        /// and a table-extraction question is asked. If the reply is OK, AddCreateTableFieldsData
        /// parses it and adds the table data to the same message before it is returned.
        /// </summary>
        internal static ZmReturnMsg ChatBytes(byte[] data)
        {
            var connector = new dashscopeConnector();
            connector.ClientId = ConstMsg.pn_stringnull;
            connector.ClientSecret = Settings.ali_api_key;
            connector.ModelName = ConstMsg.pn_demo_chat_model;
            var messages = new ZmHashList();
            var userMsg = new ZmHash();
            userMsg.Add(ConstMsg.S_ROLE, ConstMsg.A_ROLE);
            var contentList = new ZmHashList();
            var imageItem = new ZmHash();
            imageItem.Add(ConstMsg.fld_type, ConstMsg.fld_image_url);
            var imageUrl = new ZmHash();
            string url = ConstMsg.pn_base64_image_prefix + CryptUtil.ByteArrayToBase64String(data);
            imageUrl.Add(ConstMsg.fld_url, url);
            imageItem.Add(ConstMsg.fld_image_url, imageUrl);
            contentList.Add(imageItem);
            var textItem = new ZmHash();
            textItem.Add(ConstMsg.fld_type, ConstMsg.text);
            textItem.Add(ConstMsg.text, ConstMsg.pn_image_table_question);
            contentList.Add(textItem);
            userMsg.Add(ConstMsg.S_CONTENT, contentList);
            messages.Add(userMsg);
            string sysmsg = ConstMsg.pn_image_table_sysmsg;
            // The system message is the image-table text followed by funstr1 and the shared prompt
            // suffix, the same ending RequestCreateTableFields uses.
            sysmsg = sysmsg + ConstMsg.funstr1 + getPromptSuffix();
            var res = connector.getChatResult(messages, sysmsg);
            if (res.IsStatusOk())
            {
                AddCreateTableFieldsData(res);
            }
            return res;
        }

        /// <summary>
        /// Asks for a function tree for the given title. The caller's messages list is changed in
        /// place: chatmsgDataCore adds the user command, and also the assistant reply when the call
        /// succeeds. A caller can therefore reuse the list as history.
        /// </summary>
        public static ZmReturnMsg RequestFunTree(ZmHashList messages, string title, string notes)
        {
            string content = genFunTreeCmd(title, notes);
            var cmsg = chatmsgData(messages, getFunTreeSysMsg(), content);
            if (cmsg.IsStatusOk())
            {
                var msg = MessageToJsonHash(cmsg.MsgContent);
                return msg;
            }
            return cmsg;
        }

        private static string genFunTreeCmd(string title, string notes)
        {
            // The environment tag put into the prompt depends on AppEnvironment.aiRelease.
            var p = AppEnvironment.aiRelease ? "aiprod" : "aitest";
            var s1 = "我要开发一款名为<" + title + ConstMsg.pn_currenttesenviro + p + ConstMsg.pn_funtree_end;
            return s1;
        }

        /// <summary>
        /// Builds the single-function planning command from the title, pn_singlefun_cmd and the
        /// shared prompt suffix.
        /// </summary>
        private static string getSinglieFunCmdTest(string title, string notes)
        {
            var s1 = "请根据我提供的系统名称和系统的附加信息，帮我完整规划一下<" + title + ConstMsg.pn_singlefun_cmd + getPromptSuffix();
            return s1;
        }

        /// <summary>
        /// Shared closing text added to several prompts so that replies come back in the format
        /// MessageToJsonHash expects.
        /// </summary>
        private static string getPromptSuffix()
        {
            return ConstMsg.pn_prompt_suffix;
        }

        private static string getFunTreeSysMsg()
        {
            return ConstMsg.pn_funtree_sysmsg;
        }

        /// <summary>
        /// Wraps a fixed table description between a test prefix and suffix and runs it through
        /// SingleCreateTableFields.
        /// </summary>
        public static void TestCreateTableFields()
        {
            string content = ConstMsg.pn_test_table_desc;
            SingleCreateTableFields(ConstMsg.pn_test_table_prefix + content + ConstMsg.pn_test_table_suffix);
        }

        /// <summary>
        /// Requests a table design named after the current global setting and, if the reply is OK,
        /// adds the parsed table data to the same message.
        /// </summary>
        public static ZmReturnMsg SingleCreateTableFields(string content)
        {
            var res = RequestCreateTableFields(AppEnvironment.CurGlobal.GetAlpha(), content);
            if (res.IsStatusOk()) {
                AddCreateTableFieldsData(res);
            }
            return res;
        }
        /// <summary>
        /// Parses the reply into a new InitDataContent and, if at least one table came out, adds
        /// that table's hash under fld_table_data and sets fld_success to 1. If no table was
        /// parsed, res goes back without those keys.
        /// </summary>
        private static void AddCreateTableFieldsData(ZmReturnMsg res)
        {
            InitDataContent initContent = new InitDataContent();//获取生成系统的初始化数据
            var msg = res.MsgContent;
            var r1 = MessageToJsonHash(msg);
            if (r1.IsStatusOk())
            {
                ZmHash h1 = r1.GetHashValue(ConstMsg.fld_data);
                // No alias or parent menu path is passed here, so the table gets an empty script
                // path.
                AddSingleFunDataCore(ConstMsg.pn_stringnull, h1, ConstMsg.pn_stringnull, initContent);
            }
            if (initContent.tableList.Count > 0)
            {
                // Only the first table in tableList is used. Any other tables in the reply are
                // parsed but not returned.
                SysSetTable model = initContent.tableList.Values.First();
                // Static pick lists are added first and dynamic ones after them, so PagePickList
                // keeps that order.
                model.PagePickList = new List<SysPickList>();
                if (initContent.staticPickList.Count > 0)
                {
                    foreach (string key in initContent.staticPickList.Keys)
                    {
                        model.PagePickList.Add(initContent.staticPickList[key]);
                    }
                }
                if (initContent.dynPickList.Count > 0)
                {
                    foreach (string key in initContent.dynPickList.Keys)
                    {
                        model.PagePickList.Add(initContent.dynPickList[key]);
                    }
                }
                foreach (SysSetColumn sysSetColumn in model.ColumnList) {
                    // Columns marked const_s_s_sno get their final editor here: RefNameValues
                    // columns get const_ColumnCommonShowCss and all others get columnEdit.
                    if (sysSetColumn.GetExtraText() == ConstMsg.const_s_s_sno) {
                        if (sysSetColumn.PropType == EntityPropType.RefNameValues)
                        {
                            sysSetColumn.SetExtraText(ConstMsg.const_ColumnCommonShowCss);
                        }
                        else {
                            sysSetColumn.SetExtraText(ConstMsg.columnEdit);
                        }
                    }
                }
                var mHash = model.ToHashData();
                res.Add(ConstMsg.fld_table_data, mHash);
                res.Add(ConstMsg.fld_success, 1);
            }

        }
        /// <summary>
        /// Each request starts with an empty history. The system prompt names the software, then
        /// states the field-creation task, then adds funstr1 and the prompt suffix.
        /// </summary>
        public static ZmReturnMsg RequestCreateTableFields(string softname, string content)
        {
            string s1 = ConstMsg.pnm_openingdialogue+ softname + ConstMsg.pn_createTableFieldstask;
            s1 += ConstMsg.funstr1 + getPromptSuffix();
            return chatmsgData(new ZmHashList(), s1, content);
        }

        /// <summary>
        /// Used only together with the selfModel connector type. It makes RequestSingleFunByFuns
        /// seed a made-up earlier exchange.
        /// </summary>
        public static bool isTest { get; set; } = false;
        /// <summary>
        /// Plans one function against a list of existing functions. Normally that list is put into
        /// the system prompt. In test mode with selfModel, the system prompt becomes the
        /// function-tree prompt and a user/assistant pair is added before the command, so the list
        /// looks like the model's own earlier answer. ImageGenModelName is the same value
        /// chatmsgData uses as the connector type.
        /// </summary>
        public static ZmReturnMsg RequestSingleFunByFuns(string softname, Dictionary<string,List<string>> funDics,string title, string notes)
        {
            string cmd = getSinglieFunCmdTest(title, notes);
            var sysFunStr = getsysFunListStr(funDics);
            string promptstr = ConstMsg.pnm_contentsoflaws + softname + $"{ConstMsg.pnm_contentsoflawsmodul}" + sysFunStr;
            ZmHashList messages = new ZmHashList();
            if (AppEnvironment.ImageGenModelName == modeltype_selfModel && isTest)
            {
                promptstr = getFunTreeSysMsg();
                var h1 = new ZmHash();
                h1.Add(ConstMsg.S_ROLE, ConstMsg.A_ROLE);
                h1.Add(ConstMsg.S_CONTENT, "我要开发一款名为<" + softname + ">的系统，请帮我规划这个系统的树状功能菜单");
                messages.Add(h1);
                h1 = new ZmHash();
                h1.Add(ConstMsg.S_ROLE, ConstMsg.B_ROLE);
                h1.Add(ConstMsg.S_CONTENT,$"{softname}"+ConstMsg.bres1+sysFunStr);
                messages.Add(h1);
            }
            var ss = chatmsgData(messages, promptstr, cmd);
            if (ss.IsStatusOk()) {
                var msg = MessageToJsonHash(ss.MsgContent);
                return msg;
            }
            return ss;
        }
        /// <summary>
        /// Formats the function groups as numbered lines starting at 1, in dictionary order.
        /// Example: {"A":["x","y"],"B":["z"]} gives
        /// "1"+str_fun_limithread+"A"+str_fun_child+"x"+str_comma+"y", then str_enter, then the
        /// line for "2". An empty dictionary gives an empty string.
        /// </summary>
        private static string getsysFunListStr(Dictionary<string, List<string>> funDics)
        {
            int i = 1;
            List<string> ss = new List<string>();
            foreach (string key in funDics.Keys)
            {
                string s1 = i.ToString() + ConstMsg.str_fun_limithread + key;
                s1 += ConstMsg.str_fun_child + string.Join(ConstMsg.str_comma, funDics[key]);
                ss.Add(s1);
                i++;
            }
            return string.Join(ConstMsg.str_enter, ss.ToArray());
        }
        /// <summary>
        /// Like RequestFunTree, but it sends the single-function command. The caller's messages
        /// list grows in the same way.
        /// </summary>
        public static ZmReturnMsg RequestSingleFun(ZmHashList messages, string title, string notes)
        {
            string cmd = getSinglieFunCmdTest(title, notes);
            var cmsg = chatmsgData(messages, getFunTreeSysMsg(), cmd);
            if (cmsg.IsStatusOk()) {
                var msg = MessageToJsonHash(cmsg.MsgContent);
                return msg;
            }
            return cmsg;
        }

        /// <summary>
        /// Maps a type key to a new connector instance. Any value other than the three named keys
        /// gets a baiduBceConnector.
        /// </summary>
        public static IAiBigModelConnector getAiModelConnectorByType(string aitype) {
            if (StringUtil.Equal(aitype, modeltype_dashscope))
            {
                return new dashscopeConnector();
            }
            else if (StringUtil.Equal(aitype, modeltype_openaiGpt))
            {
                return new openaiGptConnector();
            }
            else if(StringUtil.Equal(aitype, modeltype_selfModel))
            {
                return new selfModelConnector();
            }
            else {
                return new baiduBceConnector();
            }
        }

        /// <summary>
        /// A non-empty explicit model name always wins. Otherwise the type picks a default, for
        /// example ("dashscope", "") gives "qwen-turbo". selfModel reads its default from a
        /// resource key, and unknown types get "default".
        /// </summary>
        private static string getAiModelNameByType(string aitype,string aiModelName)
        {
            if (!string.IsNullOrEmpty(aiModelName)) {
                return aiModelName;
            }
            if (StringUtil.Equal(aitype, modeltype_dashscope))
            {
                return modelname_qwen_Turbo;
            }
            else if (StringUtil.Equal(aitype, modeltype_openaiGpt))
            {
                return modelname_opeai_gpt35;
            }
            else if(StringUtil.Equal(aitype, modeltype_selfModel))
            {
                return Core2.ResourceKeys.mg_default_cur_model;
            }
            else {
                return modelname_default;
            }
        }

        /// <summary>
        /// Fills chatmsgDataCore's parameters from AppEnvironment by position: ImageGenModelName
        /// goes to aiType, AiApiKey to aiModelName, AiApiSecret to clientId, curAiClientSecret to
        /// clientSecret and AiApiUrl to aiBaseUrl.
        /// </summary>
        public static ZmReturnMsg chatmsgData(ZmHashList messages, string sysmsg, string content)
        {
            return chatmsgDataCore(messages, sysmsg, content, AppEnvironment.ImageGenModelName, AppEnvironment.AiApiKey, AppEnvironment.AiApiSecret, AppEnvironment.curAiClientSecret, AppEnvironment.AiApiUrl);
        }
        /// <summary>
        /// Sends one message with a fresh history and a fixed system prompt, using settings given
        /// by the caller. This lets a connector setup be tried before it is stored.
        /// </summary>
        public static ZmReturnMsg chatmsgDataTest(string content,string aiType,string aiModelName,string clientId,string clientSecret,string  aiBaseUrl)
        {
            var messages = new ZmHashList();
            var sysmsg = ConstMsg.pn_yourethepurechatrole;
            return chatmsgDataCore(messages, sysmsg, content, aiType, aiModelName, clientId, clientSecret,aiBaseUrl);
        }
        /// <summary>
        /// Central send path. It sets up a connector for the type, appends content as a user
        /// message, sends the whole history with sysmsg and returns the connector's result as it
        /// is. The assistant reply is added to messages only when the call succeeds. After a
        /// failure, the history ends with a user message that has no answer.
        /// </summary>
        public static ZmReturnMsg chatmsgDataCore(ZmHashList messages, string sysmsg, string content, string aiType, string aiModelName, string clientId, string clientSecret,string aiBaseUrl)
        {
            var r = ZmReturnMsg.OkMsg();
            var connector = getAiModelConnectorByType(aiType);
            connector.ConnectorName = aiType + ConstMsg.pn_ai_connector;
            connector.ClientId = clientId;
            connector.ClientSecret = clientSecret;
            // SubKey gets the same value as ClientId.
            connector.SubKey = clientId;
            connector.ModelName= getAiModelNameByType(aiType, aiModelName);
            // The cast throws InvalidCastException if the connector does not derive from
            // ConnectorBase. It is only attempted when a URL is given.
            if(!string.IsNullOrEmpty(aiBaseUrl))
                ((ConnectorBase)connector).BaseUrl =aiBaseUrl;
            var h1 = new ZmHash();
            h1.Add(ConstMsg.S_ROLE, ConstMsg.A_ROLE);
            h1.Add(ConstMsg.S_CONTENT, content);
            messages.Add(h1);
            var cr = connector.getChatResult(messages, sysmsg);
            if (cr.IsStatusOk()) {
                string r1 = cr.MsgContent;
                var h2 = new ZmHash();
                h2.Add(ConstMsg.S_ROLE, ConstMsg.B_ROLE);
                h2.Add(ConstMsg.S_CONTENT, r1);
                 messages.Add(h2);
            }
            return cr;
        }
        /// <summary>
        /// Unlike AddSingleFunDataCore, this takes raw reply text. If no JSON object can be found,
        /// it throws with the parse error message instead of returning it.
        /// </summary>
        public static void SingleFunData( string alias, string msg, string ParentMenuText, InitDataContent initContent)
        {
            var r1= MessageToJsonHash(msg);
            if (r1.IsStatusOk())
            {
                ZmHash h1 = r1.GetHashValue(ConstMsg.fld_data);
                AddSingleFunDataCore(alias, h1, ParentMenuText, initContent);
            }
            else
            {
                throw new Exception(r1.MsgContent);
            }
        }

        //解析AI生成的json数据为一个SysSetTable（业务实体表）的数据
        public static void AddSingleFunDataCore( string alias, ZmHash hash, string ParentMenuText, InitDataContent initContent)
        {
            // Each top-level key of the parsed hash is mapped onto the model. The table alias,
            // remark and public name come from their own keys. Any of several column-list keys
            // fill columns through the overload that also records pick lists. The new table is
            // added to initContent.tableList under its alias.
            SysSetTable model = new SysSetTable();
            SysSetupBuilder.InitBasicFields(model);
            model.SerialNo = SNO.NEW;
            model.SetScriptPath(ParentMenuText);
            // AddColumnData replaces model.ColumnList on each call. When several column-list keys
            // are present, the one enumerated last supplies the columns.
            foreach (string str in hash.Keys)
            {
                if (str == ConstMsg.fld_tname)
                {
                    model.Alias = hash.GetStringValue(str);
                }
                else if (str == ConstMsg.fld_tremark)
                {
                    model.Remark = hash.GetStringValue(str);
                }
                else if (str == ConstMsg.fld_pubname || str == ConstMsg.pubname)
                {
                    string name = StringUtil.UnderScoreToCamelCase(hash.GetStringValue(str));
                    // An empty converted name makes name[0] throw IndexOutOfRangeException.
                    model.Name = name[0].ToString().ToUpper() + name.Substring(1);//特意采用大写，由于用于业务实体也是Namespace空间类名称 
                }
                else if (str== ConstMsg.keyinfo || str== ConstMsg.pending_fieldinfo || str== ConstMsg.non_repeat_fieldinfo || str== ConstMsg.null_field || str== ConstMsg.indexinfo || str== ConstMsg.func_spno_remark || str== ConstMsg.func_pinfo_remark)
                {
                    AddColumnData(hash.GetHashListValue(str), model, initContent);
                }
                else if (str == ConstMsg.const_fld_cols)
                {
                    AddColumnData(hash.GetHashListValue(str), model);
                }
            }
            // Aliases are unique keys. A later table with an alias already in the list is dropped,
            // and the first one stays.
            if (!initContent.tableList.ContainsKey(model.Alias))
            {
                initContent.tableList.Add(model.Alias, model);
            }
        }
        private static void AddColumnData(ZmHashList colList, SysSetTable model)
        {
        }

        /// <summary>
        /// Builds a new column list from a list of column hashes. Several alternative key spellings
        /// map to the same property. A column is kept only if it ends with a non-empty Name.
        /// Reference table ids are gathered across the keys and combined after the loop, because
        /// the order of the keys is not fixed.
        /// </summary>
        private static void AddColumnData(ZmHashList colList, SysSetTable model, InitDataContent initContent)
        {
            List<SysSetColumn> columnList = new List<SysSetColumn>();
            foreach (ZmHash it in colList)
            {
                SysSetColumn column = new SysSetColumn();
                column.SerialNo = SNO.NEW;
                SysSetupBuilder.InitBasicFields(column);
                string ref_table_id = ConstMsg.pn_stringnull;
                string ref_hold_id = ConstMsg.pn_stringnull;
                foreach (string key in it.Keys)
                {
                    if (key == ConstMsg.keyinfo || key == ConstMsg.fld_cname)
                    {
                        column.Alias = it.GetStringValue(key);
                    }
                    else if (key == ConstMsg.fld_fname || key == ConstMsg.fld_coldpname)
                    {
                        column.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(it.GetStringValue(key)));
                    }
                    else if (key == ConstMsg.fld_ftype || key == ConstMsg.fld_fieldtype || key == ConstMsg.fld_cdatatype || key == ConstMsg.dbtype)
                    {
                        // The type text may also produce a boolean pick list through initContent,
                        // so that is passed along.
                        SetFieldType(column, it.GetStringValue(key), initContent);
                    }
                    else if (key == ConstMsg.fld_fremark || key == ConstMsg.fld_fexplain || key == ConstMsg.fld_fexplain2)
                    {
                        column.Remark = it.GetStringValue(key);
                    }
                    else if (key == ConstMsg.key_propty)
                    {
                        // A nested hash holds key and reference details for AddEC to read. A plain
                        // value marks an integer auto-key, with MinValue and MaxValue both set to
                        // 1.
                        if (it.GetVal(key) is ZmHash)
                        {
                            AddEC(column, it, key);
                        }
                        else
                        {
                            //旧版字符串传入的键目前肯定是数据库的自增KEY
                            column.KeyType = 1;
                            column.MinValue = 1L;
                            column.MaxValue = 1L;
                            column.DataType = DbCommonDataType.INT;
                        }
                    }
                    else if (key == ConstMsg.fld_def_remark || key== ConstMsg.fld_defv)
                    {
                        AddEC(column, it, key);
                    }
                    else if (key == ConstMsg.table_id){
                        ref_table_id = it.GetStringValue(key);
                    }
                    else if (key == ConstMsg.hold_id){
                        ref_hold_id = it.GetStringValue(key);
                    }
                    else if (key == ConstMsg.const_c_s_s) {
                        AddEC(column, it, key, initContent);
                    }
                    else if (key == ConstMsg.optionstr)
                    {
                        column.DefaultValue = it.GetStringValue(key);
                    }
                    else if (key == ConstMsg.fld_supportnull||key== ConstMsg.nullable|| key == ConstMsg.is_empty_fieldinfo|| key == ConstMsg.is_null_field)
                    {
                        // Set by whichever null flag key comes last in enumeration order.
                        column.SupportNull = it.GetBoolValue(key);
                    }
                }
                if (!string.IsNullOrEmpty(column.Name))
                {
                    // This stores the same json_enctypehash shape that AddEC builds from a nested
                    // hash, so CheckAndRepairData handles both sources alike.
                    if (!string.IsNullOrEmpty(ref_table_id) && !string.IsNullOrEmpty(ref_hold_id)) {
                        var ecHash = new ZmHash();
                        ecHash.Add(ConstMsg.const_enttable, ref_table_id);
                        ecHash.Add(ConstMsg.const_holdtable, ref_hold_id);
                        AddEC(column, ConstMsg.json_enctypehash, ecHash);
                    }
                    column.TableSNO = model.SerialNo;
                    // The editor type is worked out only after every key has been applied, so it
                    // reflects the final DataType, KeyType and PropType whatever order the keys
                    // came in.
                    column.SetExtraText(ModelHelper.GetEditorTypeName(column.DataType, column.KeyType, column.PropType));
                    column.SetFieldShowType(FieldShowType.yes);
                    column.SetFieldDisabledType(FieldDisabledType.no);
                    column.SetFieldOperatorType(FieldOperatorType.none);
                    column.SetFieldFormat(ConstMsg.pn_stringnull);
                    column.SetDefaultYesNo(ModelHelper.GetDefaultYesNo(column.GetExtraText()));
                    columnList.Add(column);
                }

            }
            model.ColumnList = columnList;
        }

        /// <summary>
        /// Reads a nested hash value. Either primary-key marker makes the column a key with
        /// MinValue and MaxValue 1. The two reference parts are collected and stored under
        /// json_enctypehash only when both are present, since each source key appears at most once
        /// and Count &gt; 1 needs both.
        /// </summary>
        private static void AddEC(SysSetColumn column, ZmHash it, string key)
        {
            var v1 = it.GetVal(key);
            if (v1 is ZmHash ecHash)
            {
                ZmHash hash = new ZmHash();
                foreach (string skey in ecHash.Keys)
                {
                    if (skey == ConstMsg.key_propty||skey== ConstMsg.fld_pk)
                    {
                        column.KeyType = 1;
                        column.MinValue = 1L;
                        column.MaxValue = 1L;
                    }
                    else if (skey == ConstMsg.fld_ec_part1)
                    {
                        hash.Add(ConstMsg.const_enttable, ecHash.GetStringValue(skey));
                    }
                    else if (skey == ConstMsg.fld_ec_part2)
                    {
                        hash.Add(ConstMsg.const_holdtable, ecHash.GetStringValue(skey));
                    }
                }
                if (hash.Count > 1)
                {
                    AddEC(column, ConstMsg.json_enctypehash, hash);
                }
            }
        }

        /// <summary>
        /// Must run after every table has been parsed. For each column holding a json_enctypehash
        /// reference, it checks whether the referenced alias is in tableList. If so, it links the
        /// column to an existing or new dynamic pick list. If not, or if no pick list can be built,
        /// the column becomes a plain VARCHAR(300). The method always returns an OK message.
        /// </summary>
        public static ZmReturnMsg CheckAndRepairData(InitDataContent initContent)
        {
            var r= ZmReturnMsg.OkMsg();
            foreach (string skey in initContent.tableList.Keys) {
                foreach (SysSetColumn column in initContent.tableList[skey].ColumnList) {                
                    if(column.EcHash!=null && column.EcHash.ContainsKey(ConstMsg.json_enctypehash)) {
                        ZmHash entHash = column.EcHash.GetHashValue(ConstMsg.json_enctypehash);
                        var entModelName = entHash.GetStringValue(ConstMsg.const_enttable);
                        var holdModelName = entHash.GetStringValue(ConstMsg.const_holdtable);
                        // References are matched on the table alias, because tableList is keyed by
                        // alias in AddSingleFunDataCore.
                        if (initContent.tableList.ContainsKey(entModelName))
                        {
                            // Several columns that point to the same table share one dynamic pick
                            // list, keyed by that table's alias.
                            if (initContent.dynPickList.ContainsKey(entModelName))
                            {
                                column.RefSno = initContent.dynPickList[entModelName].SerialNo;
                                column.PropType = EntityPropType.RefNameValues;
                                column.SetExtraText(ConstMsg.const_s_s_sno);
                            }
                            else
                            {
                                var entTableModel = initContent.tableList[entModelName];
                                //动态表格的FK获取键值列表
                                SysPickList dynPick = new SysPickList();
                                SysSetupBuilder.InitBasicFields(dynPick);
                                dynPick.SerialNo = SNO.NEW;
                                // Lower-casing the first letter of the table name gives names like
                                // "orderItem" for a table named "OrderItem".
                                dynPick.Name = CaseConverter.LowerFirstLetter(entTableModel.Name);
                                dynPick.Alias = entTableModel.Alias;
                                dynPick.IsReadOnly = true;
                                dynPick.SourceTable = entTableModel.SerialNo;
                                dynPick.PickListType = PickListType.Table;
                                // The pick list is registered only if the target table has both a
                                // key column and a text column. Otherwise the column falls back to
                                // free text.
                                if (FillPickListColumns(dynPick, entTableModel, holdModelName))
                                {
                                    initContent.dynPickList.Add(entModelName, dynPick);
                                    column.RefSno = dynPick.SerialNo;
                                    column.PropType = EntityPropType.RefNameValues;
                                    column.SetExtraText(ConstMsg.const_s_s_sno);
                                }
                                else
                                {
                                    column.DataType = DbCommonDataType.VARCHAR;
                                    column.Length = 300;
                                    column.PropType = EntityPropType.Single;
                                }
                            }
                        }
                        else
                        {
                            column.DataType = DbCommonDataType.VARCHAR;
                            column.Length = 300;
                            column.PropType = EntityPropType.Single;
                        }
                        // The reference data has now been used up. It is cleared so it is not
                        // saved with the column.
                        column.ExtraJson = null;
                        column.EcHash = null;
                    }
                    // A NameValues column whose option list never produced a pick list, such as a
                    // boolean type with no options, is turned back into a single-value column and
                    // its editor is worked out again.
                    if (column.PropType == EntityPropType.NameValues && string.IsNullOrEmpty(column.RefSno)) {
                        column.PropType = EntityPropType.Single;
                        column.SetExtraText(ModelHelper.GetEditorTypeName(column.DataType, column.KeyType, column.PropType));
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// Picks the first column with KeyType &gt; 0 as the key and the first VARCHAR column as
        /// the display text, each in ColumnList order. Both may be the same column. Caption gets
        /// the key column's serial and TargetTable gets the text column's serial.
        /// </summary>
        private static bool FillPickListColumns(SysPickList pickList, SysSetTable table, string holdName)
        {
            SysSetColumn keyColumn = null;
            SysSetColumn textColumn = null;
            foreach (SysSetColumn column in table.ColumnList)
            {
                if (column.KeyType > 0)
                {
                    keyColumn = column;
                    break;
                }
            }
            foreach (SysSetColumn column in table.ColumnList)
            {
                if (column.DataType == DbCommonDataType.VARCHAR)
                {
                    textColumn = column;
                    break;
                }
            }
            if (keyColumn != null && textColumn != null)
            {
                pickList.Caption = keyColumn.SerialNo;
                pickList.TargetTable = textColumn.SerialNo;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates EcHash on first use and then adds the entry under the given key.
        /// </summary>
        private static void AddEC(BasicModelBase requestModel, string enttable, object v1)
        {
            if (requestModel.EcHash == null)
            {
                requestModel.EcHash = new ZmHash();
            }
            requestModel.EcHash.Add(enttable, v1);
        }

        /// <summary>
        /// Reads options written inside the type text between option_begin and the last option_end.
        /// For example, i1 = 4 and lastindex = 12 give Substring(5, 7), the characters strictly
        /// between the markers. ASCII and full-width commas both separate options. At least two
        /// pieces are needed, and pieces that are empty after stripping are dropped. Text without
        /// the markers leaves the column unchanged.
        /// </summary>
        private static void AddEC(SysSetColumn column, string str, InitDataContent initContent)
        {
            int i1 = str.IndexOf(ConstMsg.option_begin);
            int lastindex = str.LastIndexOf(ConstMsg.option_end);
            if (i1 >= 0 && lastindex>(i1 + 2))
            {
                string[] ss = str.Substring(i1+1,lastindex-i1-1).Split(new char[] {',', '，'});
                if (ss.Length > 1) {
                    ZmObjectList objectList = new ZmObjectList();
                    
                    foreach (string str2 in ss) {
                        // Quote marks and a few other characters are stripped from each option,
                        // and what is left is trimmed.
                        var bstr = str2.Replace(ConstMsg.BgGt, ConstMsg.pn_stringnull).Replace(ConstMsg.quote_mark, ConstMsg.pn_stringnull).Replace(ConstMsg.left, ConstMsg.pn_stringnull).Replace(ConstMsg.chinese_dot, ConstMsg.pn_stringnull).Trim();
                        if (!string.IsNullOrEmpty(bstr)) {
                            objectList.Add(bstr);
                        }
                    }
                    if(objectList.Count > 0)
                    {
                        AddEC(column, objectList, initContent);
                    }
                }
            }            
        }

        /// <summary>
        /// Reads the value under key as an object list and passes it on.
        /// </summary>
        private static void AddEC(SysSetColumn column, ZmHash it, string key, InitDataContent initContent)
        {
            var strList = it.GetObjectListValue(key);
            AddEC(column, strList, initContent);

        }
        /// <summary>
        /// A non-empty option list makes the column NameValues, linked to a static pick list keyed
        /// by the column alias. A later column with the same alias reuses the first column's list
        /// and ignores its own options. A null or empty list turns the column into VARCHAR(300).
        /// </summary>
        private static void AddEC(SysSetColumn column, ZmObjectList model, InitDataContent initContent)
        {
            if (model != null && model.Count > 0)
            {
                column.PropType = EntityPropType.NameValues;
                if (initContent.staticPickList.ContainsKey(column.Alias))
                {
                    column.RefSno = initContent.staticPickList[column.Alias].SerialNo;
                }
                else
                {
                    var pickList = GetNameValues(column, model, initContent);
                    initContent.staticPickList.Add(column.Alias, pickList);
                    column.RefSno = pickList.SerialNo;
                }
            }
            else
            {
                column.DataType = DbCommonDataType.VARCHAR;
                column.Length = 300;
                column.PropType = EntityPropType.Single;
            }
        }

        /// <summary>
        /// Each option becomes a constant in list order, with values "0", "1", "2" and so on, and
        /// ItemName pointing back to the parent pick list's serial. The foreach casts every item to
        /// string, so an item of any other type throws InvalidCastException.
        /// </summary>
        private static SysPickList GetNameValues(SysSetColumn column, ZmObjectList hashStrs, InitDataContent initContent)
        {
            SysPickList pickList = new SysPickList();
            SysSetupBuilder.InitBasicFields(pickList);
            pickList.SerialNo = SNO.NEW;
            pickList.Name = column.CamelCaseName;
            pickList.Alias = column.Alias;
            pickList.PickListType = PickListType.Static;
            pickList.IsReadOnly = true;
            int i = 0;
            foreach (string str in hashStrs)
            {
                var pickListConst = new SysPickListConst();
                SysSetupBuilder.InitBasicFields(pickListConst);
                pickListConst.SerialNo = SNO.NEW;
                pickListConst.Name = str;
                pickListConst.ItemName = pickList.SerialNo;
                pickListConst.ItemNote = ConstMsg.sum_on;
                pickListConst.Value = i.ToString();
                i++;
                pickList.constItems.Add(pickListConst);
            }

            return pickList;
        }

        /// <summary>
        /// Maps a loose type description to a database type. The text is lower-cased and tested
        /// against marker groups in a fixed order, and the first match wins. So text matching both
        /// the datetime and date markers becomes DATETIME, and text matching both the bigint and
        /// int markers becomes BIGINT. Empty or unmatched text becomes VARCHAR(300).
        /// </summary>
        private static void SetFieldType(SysSetColumn column, string str, InitDataContent initContent)
        {
            if (string.IsNullOrEmpty(str))
            {
                column.DataType = DbCommonDataType.VARCHAR;
                column.Length = 300;

                return;
            }
            var s1 = str.ToLower();
            if (s1.Contains(ConstMsg.text_le) || s1.Contains(ConstMsg.text))
            {
                column.DataType = DbCommonDataType.TEXT;
            }
            else if (s1.Contains(ConstMsg.varchar_le) || s1.Contains(ConstMsg.string_le))
            {
                column.DataType = DbCommonDataType.VARCHAR;
                column.Length = 300;
            }
            else if (s1.Contains(ConstMsg.datetime) || s1.Contains(ConstMsg.timestamp_le))
            {
                column.DataType = DbCommonDataType.DATETIME;
            }
            else if (s1.Contains(ConstMsg.fld_date) || s1.Contains(ConstMsg.date_alt))
            {
                column.DataType = DbCommonDataType.DATE;
            }
            else if (s1.Contains(ConstMsg.biginteger) || s1.Contains(ConstMsg.long_le) || s1.Contains(ConstMsg.bigint_le))
            {
                column.DataType = DbCommonDataType.BIGINT;
            }
            else if (s1.Contains(ConstMsg.fld_int) || s1.Contains(ConstMsg.integer_le) || s1.Contains(ConstMsg.int_alt))
            {
                column.DataType = DbCommonDataType.INT;
            }
            else if (s1.Contains(ConstMsg.decimal_le) || s1.Contains(ConstMsg.double_le) || s1.Contains(ConstMsg.float_le) || s1.Contains(ConstMsg.money_le) || s1.Contains(ConstMsg.number_le))
            {
                // Every decimal-like type gets the same NUMERIC(10,2) size.
                column.DataType = DbCommonDataType.NUMERIC;
                column.Precision = 10;
                column.Scale = 2;
            }
            else if (s1.Contains(ConstMsg.boolean_le) || s1.Contains(ConstMsg.bool_le)) {
                // Booleans are stored as INT with a pick list taken from options written in the
                // type text itself. If there are none, CheckAndRepairData later turns the column
                // back into Single.
                column.DataType = DbCommonDataType.INT;
                column.PropType = EntityPropType.NameValues;
                AddEC(column, s1, initContent);
            }
            else
            {
                column.DataType = DbCommonDataType.VARCHAR;
                column.Length = 300;
            }
        }

        /// <summary>
        /// Logs the reply, then finds the JSON object in it. If the const_cd marker is present, it
        /// uses the text after the first marker, starting at its first '{', and ignores later
        /// segments. Otherwise it takes from the first '{' to the last str_rbrace, inclusive. With
        /// no opening brace, it returns an error message. Exceptions from the second parse attempt
        /// in ConvertJsonToData are not caught here.
        /// </summary>
        public static ZmReturnMsg MessageToJsonHash(string msg)
        {
            LogHelper.Write(msg);
            string[] strArrary = msg.Split(ConstMsg.const_cd, StringSplitOptions.None);

            if (strArrary.Length > 1)
            {
                // The segment is cut only at its start here. ConvertJsonToData later cuts it after
                // the last closing brace.
                var msgStr = strArrary[1].Trim();
                int indexBegin = msgStr.IndexOf('{');
                if (indexBegin >= 0)
                {
                    return ConvertJsonToData(msgStr.Substring(indexBegin).Trim());
                }
            }
            else
            {
                int indexBegin = msg.IndexOf('{');
                int lastindex = msg.LastIndexOf(ConstMsg.str_rbrace);
                if (indexBegin >= 0 && lastindex > indexBegin)
                {
                    // Example: with '{' at index 3 and the last brace at index 20, Substring(3,
                    // 18) keeps both braces.
                    return ConvertJsonToData(msg.Substring(indexBegin, lastindex - indexBegin + 1));
                }
            }
            return ZmReturnMsg.ErrorMsg(ConstMsg.pn_th_msgisnotafunjsonhashstring);
        }
        /// <summary>
        /// Parses the extracted text into a hash and returns it under fld_data in an OK message.
        /// Trailing full-width and ASCII semicolons are removed first. If the first parse fails,
        /// the text is repaired once with GetJsonStr and parsed again, and a second failure throws.
        /// </summary>
        private static ZmReturnMsg ConvertJsonToData(string jsonStr)
        {
            if (jsonStr.EndsWith('；'))
            {
                jsonStr =jsonStr.TrimEnd('；');
            }
            if (jsonStr.EndsWith(';'))
            {
                jsonStr = jsonStr.TrimEnd(';');
            }
            ZmHash hash;
            try
            {
                // Text after the last closing brace is dropped before parsing.
                hash = JsonHelper.JsonToHash(GetJsonStrByLastIndex(jsonStr));
            }
            catch (Exception)
            {
                jsonStr = GetJsonStr(jsonStr);
                jsonStr = GetJsonStrByLastIndex(jsonStr);
                hash = JsonHelper.JsonToHash(jsonStr);
            }
            var v1 = hash.Count;
            var r1 = ZmReturnMsg.OkMsg();
            r1.Add(ConstMsg.fld_data, hash);
            return r1;
        }

        /// <summary>
        /// Cuts everything after the last str_rbrace, so "{...} done" becomes "{...}". Text with no
        /// such brace is returned unchanged.
        /// </summary>
        private static string GetJsonStrByLastIndex(string jsonStr)
        {
            int lastindex = jsonStr.LastIndexOf(ConstMsg.str_rbrace);
            if (lastindex >= 0)
            {
                return jsonStr.Substring(0, lastindex+1);
            }
            return jsonStr;
        }

        /// <summary>
        /// Repairs text around json_break_mark. The first piece loses a trailing comma. Each later
        /// piece is cut to start at its earliest '}' or ']', and only positions greater than 0
        /// count. Text before that bracket is dropped and a trailing comma is trimmed. The pieces
        /// are joined with ConstMsg.pn_stringnull, and the marker itself is removed.
        /// </summary>
        private static string GetJsonStr(string jsonStr)
        {
            if (jsonStr.Contains(ConstMsg.json_break_mark))
            {
                string[] strArrary = jsonStr.Split(ConstMsg.json_break_mark, StringSplitOptions.None);
                List<string> ss = new List<string>();
                ss.Add(GetSubStr(strArrary[0]));
                for (int i = 1; i < strArrary.Length; i++) {
                    string s1 = strArrary[i];
                    int i1= s1.IndexOf('}');
                    int i2 = s1.IndexOf(']');
                    int i3 = -1;
                    if (i1 > 0 && i2 > 0)
                    {
                        i3 = i1 > i2 ? i2 : i1;
                    }
                    else if (i1 > 0)
                    {
                        i3 = i1;
                    }
                    else if (i2 > 0) {
                        i3 = i2;
                    }
                    if (i3 > 0) {
                        s1 = s1.Substring(i3);
                        ss.Add(GetSubStr(s1));
                    }else
                    ss.Add(GetSubStr(s1));
                }
                return string.Join(ConstMsg.pn_stringnull, ss.ToArray());
            }
            return jsonStr;

        }
        /// <summary>
        /// When the trimmed text ends with a comma, it returns the trimmed text with trailing
        /// commas removed. Otherwise it returns the input untouched.
        /// </summary>
        private static string GetSubStr(string str)
        {
            var s1 = str.Trim();
            if (s1.EndsWith(ConstMsg.comma))
            {
                return s1.TrimEnd(',');
            }

            return str;
        }
        #endregion

        #region 创建表单实体和菜单数据
        /// <summary>
        /// Creates a form record and then a table record. The table record is only added if the
        /// form succeeded. The first of each is used as the source of app, category, module and
        /// database settings for GenerateFormsCore. If either add returns false, the method returns
        /// without generating and without throwing. A missing database or a generation error throws
        /// with its message.
        /// </summary>
        public static void CreateFormData(InitDataContent initContent)
        {
            var p = AppEnvironment.CurProject;
            StringBuilder strBuilder = new StringBuilder();
            List<SysSetForm> sysSetFormList = null;

            List<SysSetTable> sysSetTableList = null;
            string culturename = AppEnvironment.CultureTag;
            if (BasicInstance<SetFormService>.Instance.AddRecord(culturename, out sysSetFormList,ref strBuilder) && BasicInstance<SetTableService>.Instance.AddRecord(culturename, out sysSetTableList, ref strBuilder))
            {
                SysSetForm form = sysSetFormList[0];
                SysSetTable table = sysSetTableList[0];
                string appno = form.AppNO;
                string category = form.Category;
                string sysmodule = form.ListName;
                GenerateTypeEnum generatetype = form.GenerateType;
                SysSetDatabase db = null;
                if (!BasicInstance<DatabaseService>.Instance.FetchRecord(culturename, new SysSetDatabase() { SerialNo = table.DbSNO }, out db, ref strBuilder))
                {
                    throw new Exception(strBuilder.ToString());
                }
                var genResult = GenerateFormsCore(culturename,initContent, db, appno, category, sysmodule, generatetype, table.SourceCode, table.SourceName, GetDefaultSoftName(), GetDefaultIconType(), strBuilder);
                if (genResult.IsStatusError())
                {
                    throw new Exception(genResult.MsgContent);
                }
            }
        }

        /// <summary>
        /// Saves everything in initContent in three steps: static pick lists with their constants,
        /// then tables with their forms and menus, then dynamic pick lists. It returns the first
        /// error it meets, and records saved before that are left as they are. On success it
        /// returns the result of the last CreateTableAndForm, or OK if there were no tables.
        /// </summary>
        internal static ZmReturnMsg GenerateFormsCore(string lgid,InitDataContent initContent, SysSetDatabase db, string appno, string category, string sysmodule, GenerateTypeEnum generateType, string table_sno, string table_alias, string parentNO, IconImageType iconType, StringBuilder strBuilder)
        {
            var r = ZmReturnMsg.OkMsg();
            foreach (string sno in initContent.staticPickList.Keys)
            {
                var pk = initContent.staticPickList[sno];
                // A pick list whose name already exists gets ConstMsg.S_ appended again and again
                // until the name is free.
                while (BasicInstance<PickListService>.Instance.FetchByName(lgid, pk, out var findExistPick, ref strBuilder))
                {
                    pk.Name += ConstMsg.S_;
                }
                if (!BasicInstance<PickListService>.Instance.AddRecord(lgid, pk,ref strBuilder)) {
                    return ZmReturnMsg.ErrorMsg("保存下拉列表错误："+pk.Name);
                }
                foreach (SysPickListConst piconst in pk.constItems) {
                    if (!BasicInstance<PickListConstService>.Instance.AddRecord(lgid,piconst, ref strBuilder)) {
                        return ZmReturnMsg.ErrorMsg("保存下拉内容值错误：" + piconst.Name);
                    }
                }
            }
            var menuDic = new Dictionary<string, SysMenu>();
            int RNO = 1000;
            foreach (string userTableName in initContent.tableList.Keys)
            {
                SysSetTable table = initContent.tableList[userTableName];
                table.EntityType = EntityTableType.Table;                
                table.SourceCode = table_sno;
                table.SourceName = table_alias;
                table.DbSNO = db.SerialNo;
                // The rename loop goes on while either a table or a form already uses the name.
                // Each round adds S_ to Name and "_form" to Alias.
                while (BasicInstance<SetTableService>.Instance.FetchByName(lgid,table, out var findExistTable, ref strBuilder) || BasicInstance<SetFormService>.Instance.FetchByName(lgid, new SysSetForm() { Name = table.Name},out var findExistSysSetForm, ref strBuilder)) {
                    table.Name += ConstMsg.S_;
                    table.Alias += "_form";
                }
                r = PageBuilder.CreateTableAndForm(lgid, table, db, ConstMsg.BuildData_1, appno, category, sysmodule, generateType, ConstMsg.const_form_template, ConstMsg.pn_stringnull, strBuilder);
                if (r.IsStatusError())
                {
                    return r;
                }
                string VtableSNO = r.GetStringValue(ConstMsg.fld_table_sno);
                // Tables are grouped into one parent menu for each distinct script path. menuDic
                // makes sure each parent is saved only once per run.
                string exlSubModuleStr = table.GetScriptPath();
                SysMenu parentMenuModel = null;
                if (menuDic.ContainsKey(exlSubModuleStr))
                {
                    parentMenuModel = menuDic[exlSubModuleStr];
                }
                else
                {
                    // Parent rows start at 1000 and RNO goes up by 1000 for each new parent.
                    // Example: path A gives parent 1000 and its first child 2000. A second A table
                    // gives 2000+100·1 = 2100. Path B gives parent 2000 and child 3000. The next A
                    // table gives 3000+100·2 = 3200.
                    parentMenuModel = BuildMenuItem(strBuilder, exlSubModuleStr, RNO, appno, parentNO, iconType);
                    if (!BasicInstance<MenuService>.Instance.AddRecord(lgid, parentMenuModel, ref strBuilder))
                    {
                        return ZmReturnMsg.ErrorMsg("保存子菜单节点错误：" + parentMenuModel.Name);
                    }
                    RNO = RNO + 1000;
                    menuDic.Add(exlSubModuleStr, parentMenuModel);
                }
                //构建菜单节点
                SysMenu childMenuModel = BuildFormMenuItem(strBuilder,VtableSNO, table.Alias, RNO + (100 * parentMenuModel.GetChildren().Count), parentMenuModel.SerialNo, appno, parentNO, iconType);
                // Adding the child before the next table is handled is what makes the 100-step
                // offset grow for each parent.
                parentMenuModel.GetChildren().Add(childMenuModel);
                if (!BasicInstance<MenuService>.Instance.AddRecord(lgid, childMenuModel, ref strBuilder))
                {
                    return ZmReturnMsg.ErrorMsg("保存子菜单节点错误：" + childMenuModel.Name);
                }
            }
            foreach (string strKey in initContent.dynPickList.Keys)
            {
                // Dynamic pick lists are saved without a name-uniqueness check.
                var pk = initContent.dynPickList[strKey];
                if (!BasicInstance<PickListService>.Instance.AddRecord(lgid, pk, ref strBuilder))
                {
                    return ZmReturnMsg.ErrorMsg("保存下拉列表错误：" + pk.Name);
                }
            }
            return r;
        }

        /// <summary>
        /// Used as parentNO, which becomes the Target of every menu item made here.
        /// </summary>
        internal static string GetDefaultSoftName() {
            return ConstMsg.pn_stringnull;
        }
        internal static IconImageType GetDefaultIconType()
        {
            return IconImageType.None;
        }

        /// <summary>
        /// Builds a group node that opens nothing and only holds form menu items. It takes the
        /// script path as its name.
        /// </summary>
        internal static SysMenu BuildMenuItem(StringBuilder strBuilder,string subModuleStr, int rno, string appno, string parentNO, IconImageType iconType)
        {
            var model = CreateMenu(strBuilder);
            model.TargetType = MenuTargetType.Nothing;
            model.Css = null;
            model.Target = parentNO;
            model.IconType = iconType;
            model.Name = subModuleStr;
            model.Code = appno;
            model.RowNo = rno;
            return model;
        }

        /// <summary>
        /// Builds a menu item that opens a form. Css carries the table serial returned by
        /// CreateTableAndForm, and Route is replaced by the parent menu's serial.
        /// </summary>
        internal static SysMenu BuildFormMenuItem(StringBuilder strBuilder,string vtableSNO, string showName, int rno, string parentSNO, string appno, string parentNO, IconImageType iconType)
        {
            var model = CreateMenu(strBuilder);
            model.TargetType = MenuTargetType.Form;
            model.Title = ConstMsg.S_tab;
            model.Css = vtableSNO;
            model.Target = parentNO;
            model.IconType = iconType;
            model.Name = showName;
            model.Code = appno;
            model.Route = parentSNO;
            model.RowNo = rno;
            return model;
        }
        /// <summary>
        /// Common defaults for both kinds of menu item, including a new serial number. Route starts
        /// as ConstMsg.sum_on and BuildFormMenuItem replaces it.
        /// </summary>
        internal static SysMenu CreateMenu(StringBuilder strBuilder) {
            SysMenu model = new SysMenu();
            SysSetupBuilder.InitBasicFields(model);
            model.SerialNo = SNO.NEW;
            model.Route = ConstMsg.sum_on;
            model.TargetLayout = MenuTargetLayout.Default;
            model.Order =0;
            model.Tag = ConstMsg.pn_stringnull;
            return model;
        }
        #endregion
    }
}
