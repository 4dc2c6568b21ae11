/*
 * Sends chat-completion requests to an HTTP JSON model API and turns the replies into ZmReturnMsg
 * results. completionsCore builds the body (optional system message first, model name, options
 * copied from the context hash, optional stream flag), adds the authorization header, logs the
 * request with the secret masked, and posts it either blocking or streamed. Blocking callers go
 * through completions and then processRetMsg, which pulls out the first assistant message and adds
 * token usage. Streamed lines go to a callback, and processAsyncRetLine keeps running state in the
 * streaming context: accumulated text, the tool call being built, finished tool calls and usage
 * totals.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

using Newtonsoft.Json;
using QuanoTec.Toolkit.TalreLio.common.framework;
using QuanoTec.Sys.Formula;
using System;

using System.Data.SqlClient;

using MimeKit;
using MimeKit.Encodings;
using HtmlAgilityPack;
using DallaRen;
using DallaRen.Native;
using Core2;

namespace TalreLio.connector
{
    public class selfModelConnector : ConnectorBase, IAiBigModelConnector
    {
        /// <summary>
        /// 客户端ID
        /// </summary>
        public string ClientId { get; set; }
        /// <summary>
        /// 客户端密钥
        /// </summary>
        public string ClientSecret { get; set; }

        public string ModelName { get; set; }

        /// <summary>
        /// Returns BaseUrl unless it is null or empty; in that case a default API base is used.
        /// </summary>
        public string getCurBaseUrl()
        {
            string curui = this.BaseUrl;
            if ( StringUtil.IsNullOrEmpty(curui) )
            {
                return ResourceKeys.mg_default_api_url;
            }
            else
            {
                return curui;
            }
        }

        /// <summary>
        /// 返回当前所有信息，包括 code，time、和会话内容
        /// </summary>
        public ZmReturnMsg completionsCore( ZmHashList messages , string system , ZmHash context , bool isAsyncStream , ZmReturnMsg asyncContext , CommonInterfaceFunction asyncCallBack )
        {
            // A new list is built so the caller's messages list stays unchanged; when a system
            // text is given, its message goes before all caller messages.
            ZmHashList messagesNew = new ZmHashList();

            if ( ! StringUtil.IsNullOrEmpty(system) )
            {
                ZmHash systemMsg = new ZmHash();
                systemMsg.Add(ResourceKeys.mg_jsonkey_msg_role, ResourceKeys.mg_jsonval_msg_role_sys);
                systemMsg.Add(ResourceKeys.mg_jsonkey_msg_content, system);
                messagesNew.Add(systemMsg);
            }
            foreach ( ZmHash item in messages )
            {
                messagesNew.Add(item);
            }


            string modelName = this.ModelName;
            if ( StringUtil.IsNullOrEmpty(modelName) )
            {
                modelName = ResourceKeys.mg_default_cur_model;
            }


            string url = ResourceKeys.mg_default_full_api_url;

            // The full URL is the base URL followed by the fixed API path constant, so a BaseUrl
            // that already ends in that path would repeat it.
            url = getCurBaseUrl() + url;

            ZmHash postsTop = new ZmHash();

            ZmHash postsMain = new ZmHash();
            postsMain.Add(ResourceKeys.mg_jsonkey_model , modelName );
            postsMain.Add(ResourceKeys.mg_jsonkey_messages , messagesNew );

            // Options are merged after model and messages and add fields to the same body; see
            // setOptionsToPostData.
            setOptionsToPostData(context , postsMain);

            // Streaming is requested in two places: as a field in the JSON body here and as a
            // config flag for HttpUtil further down.
            if ( isAsyncStream )
            {
                postsMain.Add(ResourceKeys.mg_jsonkey_stream , true );
            }

            ZmHash requestConfig = HttpUtil.BuildJsonPostConfig(url, postsTop, postsMain);
            ZmHash headers = new ZmHash();
            // The header value is a fixed prefix constant followed by ClientSecret; ClientId is
            // not sent.
            headers.Add(ResourceKeys.mg_config_key_header_authorization, ResourceKeys.mg_authorization + this.ClientSecret);
            HttpUtil.SetHeaderToConfig(requestConfig, headers);

            if ( isAsyncStream )
            {
                HttpUtil.ConfigSetConfigKeyValues(requestConfig, ResourceKeys.mg_config_key_header_is_stream , true );
            }

            // Only the logged copy is masked, and requestConfig still carries the real secret;
            // masking is skipped when no secret is set.
            string reqTextString = JsonHelper.HashToJson(requestConfig);
            if ( reqTextString != null && ! StringUtil.IsNullOrEmpty(this.ClientSecret) )
            {
                reqTextString = reqTextString.Replace(this.ClientSecret, "***");
            }

            log(ResourceKeys.mg_msg_log_request_config + reqTextString);
            log(ResourceKeys.mg_msg_log_request_post);

            // This default is always replaced by one of the two request branches below.
            ZmReturnMsg retMsg = ZmReturnMsg.OkMsg(ResourceKeys.mg_msg_comment_success);

            if ( isAsyncStream )
            {
                // In stream mode the lambda runs for each received response line; it returns an OK
                // message for normal lines and an error-status finished message at the end marker.
                retMsg = HttpUtil.RequestByConfigAsync(requestConfig , asyncContext ,
                    ( ZmReturnMsg context, ZmReturnMsg callbackData ) =>
                {
                    // A failed callback is passed straight to asyncCallBack, so the caller sees
                    // the error.
                    if ( callbackData.IsStatusOk() )
                    {
                        string retLine = HttpUtil.GetResponseString(callbackData);
                        retLine = StringUtil.Trim(retLine);

                        if ( StringUtil.IndexOf(retLine , ResourceKeys.mg_responseStream_start_0) == 0 )//数据 data:数据
                        {
                            // The payload is the text from offset 6 on, following the prefix
                            // matched above.
                            string responseJson = StringUtil.SubString(retLine, 6, -1);

                            // The end-of-data marker is reported by returning an error-status
                            // message with the finished text instead of OK.
                            if ( StringUtil.Equal(responseJson, ResourceKeys.mg_responseStream_data_end ) )
                            {
                                return ZmReturnMsg.ErrorMsg(ResourceKeys.mg_msg_comment_finished);
                            }
                            else
                            {
                                string curretLine = StringUtil.Trim(responseJson);
                                // A payload that starts with the split constant is parsed as a
                                // JSON chunk; any other payload is passed on as raw content text.
                                if ( StringUtil.IndexOf(curretLine, ResourceKeys.mg_responseAsync_data_split) == 0 )//处理 ： 异步数据
                                {
                                    processAsyncRetLine(context, callbackData, curretLine, asyncCallBack);
                                }
                                else
                                {
                                    callbackData.Add(ResourceKeys.mg_jsonkey_msg_content, curretLine);
                                    asyncCallBack(context, callbackData);
                                }
                            }
                        }
                        else
                        {
                            //处理事件 简单的发过去
                            if ( StringUtil.Equal(retLine , ResourceKeys.mg_responseStream_data_end) )
                            {
                                return ZmReturnMsg.ErrorMsg(ResourceKeys.mg_msg_comment_finished);
                            }
                            else
                            {

                                // A line without the prefix that is not the end marker is passed
                                // on as content unchanged, unless it is empty after trimming.
                                if ( ! StringUtil.IsNullOrEmpty(retLine) )
                                {
                                    callbackData.Add(ResourceKeys.mg_jsonkey_msg_content, retLine);
                                    asyncCallBack(context, callbackData);
                                }
                            }
                        }


                    }
                    else
                    {
                        asyncCallBack(context, callbackData);
                    }

                    return ZmReturnMsg.OkMsg(ResourceKeys.mg_msg_comment_success);
                });
            }
            else
            {
                // Blocking mode returns the raw HTTP result; getCompletionsResult passes it
                // through processRetMsg to get the text.
                retMsg = HttpUtil.RequestByConfig(requestConfig);
            }



            string retLogMsg = JsonHelper.HashToJson(retMsg);
            log(ResourceKeys.mg_msg_log_get_data + retLogMsg);

            return retMsg;
        }

        /// <summary>
        /// 按照规范的json处理当前返回数据
        /// </summary>
        /// <param name="retMsg"></param>
        /// <returns></returns>
        public ZmReturnMsg processRetMsg( ZmReturnMsg retMsg , ZmHash context )
        {
            // A non-OK result is returned unchanged; only OK results are inspected, and they may
            // be turned into errors.
            if ( retMsg.IsStatusOk() )
            {
                ZmHash resHash = HttpUtil.GetResponseJsonHash(retMsg);

                ZmHashList messages = resHash.GetHashListValue(ResourceKeys.mg_jsonkey_choices);

                if ( messages.CountItems() > 0 )
                {

                    // Only the first choice is read, and it counts only when its role is
                    // assistant; its content becomes MsgContent and the whole response hash is
                    // kept under the request-result key.
                    ZmHash item = messages.GetItemAt(0).GetHashValue(ResourceKeys.mg_jsonkey_message);
                    if ( StringUtil.Equal(item.GetStringValue(ResourceKeys.mg_jsonkey_msg_role), ResourceKeys.mg_jsonval_msg_role_assistant) )
                    {
                        retMsg.MsgContent = item.GetStringValue(ResourceKeys.mg_jsonkey_msg_content);
                        retMsg.Add(ResourceKeys.mg_msg_requestResult , resHash);

                        this.setUsageData(retMsg, resHash);

                        return retMsg;
                    }
                }

                // When there is no usable choice, the result becomes an error whose text is a
                // fixed message, with the server's message field added after a separator when
                // present.
                string retStr = ResourceKeys.mg_msg_comment_bont_find_retMessage;
                string errstr = resHash.GetStringValue(ResourceKeys.mg_jsonkey_message);

                if ( ! StringUtil.IsNullOrEmpty(errstr) )
                {
                    retStr += ResourceKeys.mg_msg_comment_split + errstr ;
                }
                retMsg.MsgContent = retStr;
                retMsg.MsgStatus = ZmReturnMsg.ErrorMsg(retStr).MsgStatus;
            }

            return retMsg;
        }

        /// <summary>
        /// 返回的单一的 字符串 结果 用于对话用的文件实现
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        public string getChatStringResult(ZmHashList messages , string system)
        {
            // On failure the returned string is a fixed prefix plus the error text, so the result
            // is a string in both cases.
            ZmReturnMsg retmsg =  getChatResult(messages , system);

            if ( retmsg.IsStatusOk() )
            {
                return retmsg.MsgContent;
            }

            return ResourceKeys.mg_msg_comment_resultFalse + retmsg.MsgContent;
        }

        /// <summary>
        /// 用于测试的
        /// </summary>
        /// <returns></returns>
        public string test()
        {
            // Fills credentials and model from constants, sends one user message with a system
            // prompt, and returns the answer or the failure text.
            this.ClientId = ResourceKeys.mg_api_client_id;
            this.ClientSecret = ResourceKeys.mg_client_secret;

            ModelName = ResourceKeys.mg_default_cur_model;

            ZmHashList hashes = new();

            ZmHash h1 = new ();
            h1.Add(ResourceKeys.mg_jsonkey_msg_role, ResourceKeys.mg_jsonval_msg_role_user);
            h1.Add(ResourceKeys.mg_jsonkey_msg_content, ResourceKeys.mg_msg_comment_wordTestUserContent);
            hashes.Add(h1);
            string retStr = getChatStringResult(hashes, ResourceKeys.mg_msg_comment_wordTestSystemContent);
            return retStr;
        }


        /// <summary>
        /// 返回的单一的 结果 用于对话用的文件实现
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        public ZmReturnMsg Chat(ZmHashList messages, string system)
        {
            // Unlike getChatResult, returns the unparsed HTTP result, sent with no options.
            ZmHash context = new ZmHash();
            return completions(messages, system, context);
        }

        /// <summary>
        /// 返回的单一的 结果 用于对话用的文件实现
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        public ZmReturnMsg getChatResult(ZmHashList messages, string system)
        {
            ZmHash context = new ZmHash();
            return getCompletionsResult(messages, system, context);
        }

        /// <summary>
        /// 返回的单一的 结果 用于对话用的文件实现
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        public ZmReturnMsg getCompletionsResult(ZmHashList messages, string system, ZmHash context)
        {
            // The blocking path: completions, then processRetMsg, which puts the assistant text in
            // MsgContent.
            ZmReturnMsg retMsg = completions(messages, system, context);
            return processRetMsg(retMsg, context);
        }


        public ZmReturnMsg completions(ZmHashList messages, string system, ZmHash context)
        {
            // Blocking call; completionsCore's signature needs a callback, but this mode never
            // invokes it.
            return completionsCore(messages, system, context, false, null, (ZmReturnMsg c, ZmReturnMsg retMsg) => { return c; });
        }


        /// <summary>
        /// openai用来计算内容用的，请求结束之后返回了当前发送的数据和接受的数据的量，可以设置
        /// </summary>
        /// <param name="context"></param>
        /// <param name="reshash"></param>
        public void setUsageData(ZmReturnMsg context, ZmHash reshash)
        {
            // A response without a usage entry leaves context untouched. Otherwise the usage hash
            // is appended to a history list in context and the three token counts are added to the
            // running totals, e.g. a previous input total of 100 plus prompt_tokens 30 stores 130.
            if ( reshash.ContainsKey(ResourceKeys.mg_responeJsonKey_usage) )
            {
                ZmHash curHash = reshash.GetHashValue(ResourceKeys.mg_responeJsonKey_usage);

                ZmHashList dataList = new ZmHashList();

                // An existing history list is reused and grown in place; otherwise a new one
                // starts.
                if ( context.ContainsKey(ResourceKeys.mg_jsonkey_usageHistory) )
                {
                    dataList = context.GetHashListValue(ResourceKeys.mg_jsonkey_usageHistory);
                }
                dataList.Add(curHash);
                context.SetValue(ResourceKeys.mg_jsonkey_usageHistory, dataList);


                ZmHash preUsage = context.GetHashValue(ResourceKeys.mg_jsonkey_usage);

                int inputTokens = curHash.GetIntValue(ResourceKeys.mg_responeJsonKey_prompt_tokens);
                int outPutTokens = curHash.GetIntValue(ResourceKeys.mg_responeJsonKey_completion_tokens);
                int totalTokens = curHash.GetIntValue(ResourceKeys.mg_responeJsonKey_total_tokens);


                int preInputTokens = preUsage.GetIntValue(ResourceKeys.mg_jsonkey_usageInputTokens);
                int preOutputTokens = preUsage.GetIntValue(ResourceKeys.mg_jsonkey_usageOutputTokens);
                int preTotalTokens = preUsage.GetIntValue(ResourceKeys.mg_jsonkey_usageTotalTokens);

                preUsage.SetValue(ResourceKeys.mg_jsonkey_usageInputTokens, inputTokens + preInputTokens);
                preUsage.SetValue(ResourceKeys.mg_jsonkey_usageOutputTokens, outPutTokens + preOutputTokens);
                preUsage.SetValue(ResourceKeys.mg_jsonkey_usageTotalTokens, totalTokens + preTotalTokens);

                context.SetValue(ResourceKeys.mg_jsonkey_usage, preUsage);


            }
        }

        /// <summary>
        /// Moves the tool call buffered in context into the list of finished tool calls, tagged
        /// with the given id.
        /// </summary>
        public void addToolCallToContext( ZmReturnMsg context , string toolCallId )
        {
            ZmHashList toolCalls = context.GetHashListValue(ResourceKeys.mg_jsonkey_toolCalls);

            string curToolCallFuncCont = context.GetStringValue(ResourceKeys.mg_msg_curToolcallParams);
            string curToolCallName = context.GetStringValue(ResourceKeys.mg_msg_curToolCallName);


            // With no buffered name, no call is added, but the buffer is still cleared below.
            if ( !StringUtil.IsNullOrEmpty(curToolCallName) )
            {
                ZmHash curToolcall = new ZmHash();
                curToolcall.Add(ResourceKeys.mg_jsonkey_funcName, curToolCallName);
                curToolcall.Add(ResourceKeys.mg_jsonkey_funcArguments, curToolCallFuncCont);
                curToolcall.Add(ResourceKeys.mg_jsonkey_toolCallId, toolCallId);
                toolCalls.Add(curToolcall);
                context.SetValue(ResourceKeys.mg_jsonkey_toolCalls, toolCalls);
            }

            // Clearing the current id, name and arguments lets the next call start fresh;
            // processAsyncRetLine treats an empty id as meaning no call is pending.
            context.SetValue(ResourceKeys.mg_msg_curToolcallId, ResourceKeys.mg_constStringEmpty);
            context.SetValue(ResourceKeys.mg_msg_curToolCallName, ResourceKeys.mg_constStringEmpty);
            context.SetValue(ResourceKeys.mg_msg_curToolcallParams, ResourceKeys.mg_constStringEmpty);
        }

        /// <summary>
        /// Handles one JSON stream chunk. For each choice, new content text is appended to the
        /// accumulated text in context, and only the new fragment goes to callbackText. Tool-call
        /// deltas are built across chunks: a delta with an id starts a new call, first flushing any
        /// pending one, and argument fragments are appended. Usage in the chunk, if any, is added
        /// at the end.
        /// </summary>
        public void processAsyncRetLine(ZmReturnMsg context, ZmReturnMsg callbackData, string line, CommonInterfaceFunction callbackText)
        {
            ZmHash curRetLineHash = JsonHelper.JsonToHash(line);

            ZmHashList messages = curRetLineHash.GetHashListValue(ResourceKeys.mg_jsonkey_choices);

            if ( messages.CountItems() > 0 )
            {
                foreach ( ZmHash item2 in messages )
                {
                    ZmHash deltaData = item2.GetHashValue(ResourceKeys.mg_jsonkey_delta);
                    string curContentStr = deltaData.GetStringValue(ResourceKeys.mg_jsonkey_msg_content);
                    string finish_reason = item2.GetStringValue(ResourceKeys.mg_jsonkey_finish_reason);

                    if ( !StringUtil.IsNullOrEmpty(curContentStr) )
                    {
                        // The accumulated text lives in context so it survives across chunks; each
                        // callback still gets only this chunk's fragment.
                        string contentStr = ResourceKeys.mg_constStringEmpty;
                        if ( context.ContainsKey(ResourceKeys.mg_jsonkey_stream_content_data) )
                        {
                            contentStr = context.GetStringValue(ResourceKeys.mg_jsonkey_stream_content_data);
                        }

                        contentStr += curContentStr;
                        context.SetValue(ResourceKeys.mg_jsonkey_stream_content_data, contentStr);

                        // Overwritten on each content chunk, so it holds the latest chunk, not all
                        // of them.
                        callbackData.SetValue(ResourceKeys.mg_msg_requestResult, curRetLineHash);

                        ZmReturnMsg asyncContext = ZmReturnMsg.OkMsg(ResourceKeys.mg_msg_comment_success);
                        asyncContext.Add(ResourceKeys.mg_jsonkey_msg_content, curContentStr);
                        callbackText(context, asyncContext);
                    }

                    ZmHashList toolCalls = deltaData.GetHashListValue(ResourceKeys.mg_jsonkey_toolCalls);
                    if ( toolCalls.CountItems() > 0 )
                    {
                        foreach ( ZmHash toolCall in toolCalls )
                        {
                            int curToolCallCnt = toolCall.GetIntValue(ResourceKeys.mg_jsonkey_index);
                            string toolCallId = toolCall.GetStringValue(ResourceKeys.mg_jsonkey_toolCallId);

                            ZmHash function = toolCall.GetHashValue(ResourceKeys.mg_jsonkey_function);

                            // The arguments gathered so far for the pending call are read before
                            // any flush.
                            string curToolCallFuncCont = ResourceKeys.mg_constStringEmpty;
                            if ( context.ContainsKey(ResourceKeys.mg_msg_curToolcallParams) )
                            {
                                curToolCallFuncCont = context.GetStringValue(ResourceKeys.mg_msg_curToolcallParams);
                            }

                            // Example: chunk one has id "a", name "f" and arguments {"x"; chunk
                            // two has no id and arguments :1}; the buffer becomes {"x":1}. A later
                            // delta with id "b" first flushes call "a" with those arguments.
                            if ( ! StringUtil.IsNullOrEmpty(toolCallId) )
                            {
                                //处理旧的的 而已
                                string preToolCallId = context.GetStringValue(ResourceKeys.mg_msg_curToolcallId);
                                if ( ! StringUtil.IsNullOrEmpty(preToolCallId) )
                                {
                                    //上一次工具没有添加
                                    addToolCallToContext(context, preToolCallId);
                                    // The flush cleared the buffer in context, so the local copy
                                    // is cleared too; otherwise old arguments would prefix the new
                                    // call's arguments.
                                    curToolCallFuncCont = ResourceKeys.mg_constStringEmpty;
                                }

                                string newFuncName = function.GetStringValue(ResourceKeys.mg_jsonkey_funcName);

                                context.SetValue(ResourceKeys.mg_msg_curToolcallId , toolCallId );
                                context.SetValue(ResourceKeys.mg_msg_curToolCallName , newFuncName );
                            }

                            string argumentsCont = function.GetStringValue(ResourceKeys.mg_jsonkey_funcArguments);
                            if ( ! StringUtil.IsNullOrEmpty(argumentsCont) )
                            {
                                curToolCallFuncCont += argumentsCont;
                                context.SetValue(ResourceKeys.mg_msg_curToolcallParams, curToolCallFuncCont);
                            }
                        }
                    }

                    // When a choice finishes with tool calls, the last pending call is flushed,
                    // because no further id will arrive to trigger it.
                    if ( StringUtil.Equal(finish_reason, ResourceKeys.mg_jsonkey_toolCalls ) )
                    {
                        string toolCallId = context.GetStringValue(ResourceKeys.mg_msg_curToolcallId);
                        if ( ! StringUtil.IsNullOrEmpty(toolCallId) )
                        {
                            //上一次工具没有添加
                            addToolCallToContext(context, toolCallId);
                        }
                    }
                }
            }
            // Runs for every chunk, with or without choices, so a chunk that holds only usage is
            // still counted.
            this.setUsageData(context, curRetLineHash);
        }

        public void setOptionsToPostData( ZmHash context , ZmHash postsMain )
        {
            // Each option is copied only when its key is present in context; absent keys leave
            // that field out of the body, and values pass through unconverted.
            if ( context.ContainsKey(ResourceKeys.mg_config_key_max_tokens) )
            {
                postsMain.Add(ResourceKeys.mg_config_key_max_tokens, context.GetVal(ResourceKeys.mg_config_key_max_tokens));
            }

            if ( context.ContainsKey(ResourceKeys.mg_config_key_llm_tempature) )
            {
                postsMain.Add(ResourceKeys.mg_jsonkey_temperature, context.GetVal(ResourceKeys.mg_config_key_llm_tempature));
            }

            // Thinking can be set in two ways: a true boolean mode adds a fixed enabled type,
            // while the thinking key below copies the caller's type value.
            if ( context.ContainsKey(ResourceKeys.mg_config_key_thinking_mode) && context.GetBoolValue(ResourceKeys.mg_config_key_thinking_mode) == true) 
            {
                ZmHash thinkingObj = new ZmHash();
                thinkingObj.Add(ResourceKeys.mg_jsonkey_type, ResourceKeys.mg_jsonval_thinking_type_enabled);
                postsMain.Add(ResourceKeys.mg_param_key_thinking, thinkingObj);
            }

            if ( context.ContainsKey(ResourceKeys.mg_config_key_llm_topP) )
            {
                postsMain.Add(ResourceKeys.mg_jsonkey_top_p, context.GetVal(ResourceKeys.mg_config_key_llm_topP));
            }

            if ( context.ContainsKey(ResourceKeys.mg_config_key_reasoning_effort) )
            {
                postsMain.Add(ResourceKeys.mg_jsonkey_reasoning_effort, context.GetVal(ResourceKeys.mg_config_key_reasoning_effort));
            }

            if ( context.ContainsKey(ResourceKeys.mg_config_key_thinking) )
            {
                ZmHash thinkingObj = new ZmHash();
                thinkingObj.Add(ResourceKeys.mg_jsonkey_type, context.GetVal(ResourceKeys.mg_config_key_thinking));
                postsMain.Add(ResourceKeys.mg_jsonkey_thinking, thinkingObj);
            }


            if ( context.ContainsKey(ResourceKeys.mg_imgConstVals_max_output_len) )
            {
                postsMain.Add(ResourceKeys.mg_jsonkey_max_output_len, context.GetVal(ResourceKeys.mg_imgConstVals_max_output_len));
            }

            // Tool definitions are passed through as the given list.
            if ( context.ContainsKey(ResourceKeys.mg_jsonkey_tools) )
            {
                ZmHashList functions = context.GetHashListValue(ResourceKeys.mg_jsonkey_tools);
                postsMain.Add(ResourceKeys.mg_jsonkey_tools, functions);
            }
        }

        /// <summary>
        /// 返回的单一的 结果 用于对话用的文件实现
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        public ZmReturnMsg completionsAsync( ZmHashList messages, string system, ZmHash context , ZmReturnMsg asyncContext, CommonInterfaceFunction asyncCallBack )
        {
            // Streaming variant: asyncContext goes to HttpUtil with the request, and the lambda's
            // context parameter is the object processAsyncRetLine fills.
            return completionsCore(messages, system, context, true , asyncContext , asyncCallBack);
        }
    }
}
