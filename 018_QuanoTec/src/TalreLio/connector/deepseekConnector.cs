/*
 * Sends chat-completion requests to an HTTP endpoint and turns the JSON replies into ZmReturnMsg
 * results. Every request goes through completionsCore. completions and getCompletionsResult call
 * it synchronously, and processRetMsg then pulls the first assistant message and token usage out
 * of the reply. completionsAsync turns on streaming and routes JSON payloads through
 * processAsyncRetLine. In streaming mode the caller's asyncContext holds the shared state: text
 * chunks are concatenated there, tool-call fragments are buffered under current-call keys until
 * addToolCallToContext flushes them, and setUsageData keeps running token totals. ClientSecret is
 * sent as a bearer token, while an empty model name or base URL falls back to a default.
 */
using System;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Toolkit.TalreLio.common.framework;
using QuanoTec.Sys.Formula;
using Core2;

namespace TalreLio.connector
{
    public class deepseekConnector : ConnectorBase, IAiBigModelConnector
    {
        /// <summary>
        /// Backing fields for the ClientId, ClientSecret and ModelName properties; within this
        /// class clientId is only set by test, while clientSecret goes into the Authorization
        /// header and is masked in the request log.
        /// </summary>
        private string clientId;
        private string clientSecret;
        private string modelName;
        /// <summary>
        /// Returns BaseUrl, or the default base URL when BaseUrl is null or empty; completionsCore
        /// puts it in front of the completions path.
        /// </summary>
        public string getCurBaseUrl()
        {
            string curBaseUrl = BaseUrl;
            if(StringUtil.IsNullOrEmpty(curBaseUrl))
            {
                return ResourceKeys.DefaultBaseUrl();
            }
            return curBaseUrl;
        }
        /// <summary>
        /// 核心聊天接口实现
        /// </summary>
        public ZmReturnMsg completionsCore(ZmHashList messages, string system, ZmHash context, bool isAsyncStream,
            ZmReturnMsg asyncContext, CommonInterfaceFunction asyncCallBack)
        {

            ///Body处理部分
            ZmHashList postDataMessageList = new ZmHashList();
            ///系统预设
            if (!StringUtil.IsNullOrEmpty(system))
            {
                // A non-empty system prompt becomes a system-role message placed ahead of the
                // caller's messages, so the request order is system first, then the conversation
                // as given; a null or empty prompt adds nothing.
                ZmHash systemItem = new ZmHash();
                systemItem.Add(ResourceKeys.Role(), ResourceKeys.SystemRole());
                systemItem.Add(ResourceKeys.Content(), system);
                postDataMessageList.Add(systemItem);
            }


            // The caller's list is not modified; its items are appended to the new list after the
            // optional system entry.
            foreach (ZmHash itemMsg in messages)
            {
                postDataMessageList.Add(itemMsg);
            }
            string curModelName = ModelName;
            if (StringUtil.IsNullOrEmpty(curModelName))
            {
                curModelName = ResourceKeys.DefaultModelName();
            }

            ///Post路径处理
            string postUrl = ResourceKeys.ChatCompletionsPath();
            // The endpoint is the base URL followed by the completions path, with no separator
            // added here.
            postUrl = getCurBaseUrl() + postUrl;
            // postsMain is passed empty to the config builder; the model, the messages and every
            // option go into postsData, which setOptionsToPostData receives as its second
            // argument.
            ZmHash postsMain = new ZmHash();
            ZmHash postsData = new ZmHash();
            postsData.Add(ResourceKeys.Model(), curModelName);
            postsData.Add(ResourceKeys.Messages(), postDataMessageList);
            setOptionsToPostData(context, postsData);
            if (isAsyncStream)
            {
                // The stream flag is only added for streaming calls, so a synchronous request body
                // has no stream field at all.
                postsData.Add(ResourceKeys.Stream(), true);
            }
            ZmHash reqobj = HttpUtil.BuildJsonPostConfig(postUrl, postsMain, postsData);
            //设置ClientSecret到header配置中
            ZmHash headObj = new ZmHash();
            // The bearer prefix is concatenated with ClientSecret as it is, so a null or empty
            // secret still yields a header holding only the prefix.
            headObj.Add(ResourceKeys.Authorization(), ResourceKeys.BearerPrefix() + ClientSecret);
            
            HttpUtil.SetHeaderToConfig(reqobj, headObj);
            if (isAsyncStream)
            {
                // Streaming calls also set the AsyncReadable key on the request config, in
                // addition to the stream field in the body.
                HttpUtil.ConfigSetConfigKeyValues(reqobj, ResourceKeys.AsyncReadable(), true);
            }
            // The whole config, header included, is serialized for logging, and each occurrence of
            // a non-empty secret is replaced by *** before it is written.
            string request = JsonHelper.HashToJson(reqobj);
            if (!StringUtil.IsNullOrEmpty(ClientSecret))
            {
                request = request?.Replace(ClientSecret, "***");
            }
            log(ResourceKeys.RequestLogPrefix() + request);
            log(ResourceKeys.LogSeparator());
            ///发送请求
            ZmReturnMsg retMsg = ZmReturnMsg.OkMsg(ResourceKeys.Start());
            if (isAsyncStream)
            {
                // The lambda is called with each response result msgResult. It returns an OK
                // message to continue, and an error-status StreamFinished message once the done
                // marker is seen.
                retMsg = HttpUtil.RequestByConfigAsync(reqobj, asyncContext,
                (ctx, msgResult) =>
                {
                    if (msgResult.IsStatusOk())
                    {
                        string responseLine = StringUtil.Trim(HttpUtil.GetResponseString(msgResult));
                        // Lines starting with the stream data prefix are unwrapped: the payload is
                        // the substring after the first six characters. A payload equal to the
                        // done marker ends handling without calling asyncCallBack.
                        if (StringUtil.IndexOf(responseLine, ResourceKeys.StreamDataPrefix()) == 0)
                        {
                            string dataPart = StringUtil.SubString(responseLine, 6, -1);
                            if (StringUtil.Equal(dataPart, ResourceKeys.StreamDoneMarker()))
                            {
                                return ZmReturnMsg.ErrorMsg(ResourceKeys.StreamFinished());
                            }
                            string jsonLine = StringUtil.Trim(dataPart);
                            // A payload beginning with the JSON object start goes to
                            // processAsyncRetLine, which calls asyncCallBack itself for each text
                            // chunk; any other payload is passed through raw as the Content of
                            // msgResult.
                            if (StringUtil.IndexOf(jsonLine, ResourceKeys.JsonObjectStart()) == 0)
                            {
                                processAsyncRetLine(ctx, msgResult, jsonLine, asyncCallBack);
                            }
                            else
                            {
                                msgResult.Add(ResourceKeys.Content(), jsonLine);
                                asyncCallBack(ctx, msgResult);
                            }
                        }
                        else
                        {
                            // Lines without the data prefix are still checked for a bare done
                            // marker; any other non-empty line is forwarded as content, and blank
                            // lines are dropped.
                            if (StringUtil.Equal(responseLine, ResourceKeys.StreamDoneMarker()))
                            {
                                return ZmReturnMsg.ErrorMsg(ResourceKeys.StreamFinished());
                            }
                            if (!StringUtil.IsNullOrEmpty(responseLine))
                            {
                                msgResult.Add(ResourceKeys.Content(), responseLine);
                                asyncCallBack(ctx, msgResult);
                            }
                        }
                    }
                    else
                    {
                        // A non-OK result is handed to asyncCallBack unchanged, so the caller sees
                        // the failure too.
                        asyncCallBack(ctx, msgResult);
                    }
                    return ZmReturnMsg.OkMsg(ResourceKeys.Start());
                });
            }
            else
            {
                // Synchronous path: the whole reply comes back in retMsg and asyncCallBack is
                // never called.
                retMsg = HttpUtil.RequestByConfig(reqobj);
            }

            // Both paths log the returned message; for streaming calls this is whatever
            // RequestByConfigAsync returned, not the assembled text.
            string stateRet = JsonHelper.HashToJson(retMsg);
            log(ResourceKeys.ResponseLogPrefix() + stateRet);
            return retMsg;

        }
        public string ClientId { get => clientId; set => clientId = value; }
        public string ClientSecret { get => clientSecret; set => clientSecret = value; }
        public string ModelName { get => modelName; set => modelName = value; }
        public ZmReturnMsg processRetMsg(ZmReturnMsg retMsg, ZmHash context)
        {

            // Only an OK result is inspected; a failed one is returned untouched.
            if (retMsg.IsStatusOk())
            {
                ZmHash resHash=HttpUtil.GetResponseJsonHash(retMsg);
                ///处理返回的ret变量
                ZmHashList chrList = resHash.GetHashListValue(ResourceKeys.Choices());
                if(chrList.CountItems()>0)
                {
                     // Only the first choice is read, and it counts only if its message has the
                     // assistant role; its content becomes MsgContent and any further choices are
                     // ignored.
                     ZmHash firstChoice = chrList.GetItemAt(0).GetHashValue(ResourceKeys.Message());
                     if(StringUtil.Equal(firstChoice.GetStringValue(ResourceKeys.Role()),ResourceKeys.AssistantRole())){
                        retMsg.MsgContent=firstChoice.GetStringValue(ResourceKeys.Content());
                        retMsg.Add(ResourceKeys.ResHash(), resHash);
                        // setUsageData is given retMsg, so the token totals are recorded on this
                        // result message.
                        setUsageData(retMsg, resHash);
                        return retMsg;
                     }
                }  
                // Reached when there are no choices or the first one is not from the assistant.
                // The status becomes error and the reply's top-level message, if non-empty, is
                // appended after a colon to the usage-error text.
                string errorMsg = ResourceKeys.UsageError();
                string message = resHash.GetStringValue(ResourceKeys.Message());
                if(!StringUtil.IsNullOrEmpty(message)){
                    errorMsg=errorMsg+ResourceKeys.Colon()+message;
                }
                retMsg.MsgContent=errorMsg;//处理错误信息
                retMsg.MsgStatus=ResourceKeys.Error();
            }

            return retMsg;
        }
        /// <summary>
        /// 获取智能聊天内容，返回字符串的智能聊天内容
        /// </summary>
        public string getChatStringResult(ZmHashList messages, string system)
        {


            // Runs a synchronous completion with empty options; an error also comes back as a
            // string, made of the quick-access error prefix followed by the error message.
            ZmReturnMsg retMsg = getChatResult(messages, system);

            if (retMsg.IsStatusOk())
            {
                return retMsg.MsgContent;
            }
            return ResourceKeys.QuickAccessErrorPrefix() + retMsg.MsgContent;
        }

        /// <summary>
        /// 用于测试功能
        /// </summary>
        public string test()
        {
            // Overwrites all three credential properties with test values, so calling test on a
            // configured connector replaces its settings.
            ClientId = ResourceKeys.TestClientId();
            ClientSecret = ResourceKeys.TestClientSecret();
            ModelName = ResourceKeys.TestModelName();
            
            // Builds a one-message conversation with the user role and the test question, sent
            // together with the test system prompt.
            ZmHashList messages = new ZmHashList();
            ZmHash message = new ZmHash();
            message.Add(ResourceKeys.Role(), ResourceKeys.UserRole());
            message.Add(ResourceKeys.Content(), ResourceKeys.TestQuestion());
            messages.Add(message);
            return getChatStringResult(messages, ResourceKeys.TestSystemPrompt());
        }
        public ZmReturnMsg Chat(ZmHashList messages, string system)
        {
            // Sends with an empty options hash and returns the raw HTTP result, without the choice
            // extraction done by processRetMsg.
            ZmHash context = new ZmHash();
            
            return completions(messages, system,context);
        }
        public ZmReturnMsg getChatResult(ZmHashList messages, string system)
        {
            // Same as getCompletionsResult with an empty options hash: a synchronous request
            // followed by processRetMsg.
            ZmHash context = new ZmHash();
            return getCompletionsResult(messages, system, context);
        }
        public ZmReturnMsg getCompletionsResult(ZmHashList messages, string system,ZmHash context)
        {
            ZmReturnMsg retMsg = completions(messages, system,context);
            return processRetMsg(retMsg, context);

        }
        /// <summary>
        /// 智能聊天功能
        /// </summary>
        /// <param name="messages">上下文消息列表，最后加入用户消息</param>
        /// <param name="system">前置系统输入</param>
        /// <param name="context">其他参数</param>
        /// <returns></returns>
        public ZmReturnMsg completions(ZmHashList messages, string system,ZmHash context)
        {
            // The no-op callback just returns ctx; with isAsyncStream false, completionsCore never
            // invokes it, and asyncContext is null.
            return completionsCore(messages, system, context, false, null,
            (ctx, msgResult) =>
            {
                return ctx;//这里啥也不做 
            });

        }
        public void setUsageData(ZmReturnMsg context, ZmHash reshash)
        {
            // Does nothing unless reshash holds the ResponseHash entry. That entry is appended to
            // AllUsageList on context, which is created on first use, and its three token counts
            // are added to the running totals in CurUsageData. Example: totals of 100 prompt, 40
            // completion and 140 total plus a reply with 20, 10 and 30 become 120, 50 and 170.
            if (reshash.ContainsKey(ResourceKeys.ResponseHash())){
                ZmHash resHash=reshash.GetHashValue(ResourceKeys.ResponseHash());
                ZmHashList usageList = new ZmHashList();
                if(context.ContainsKey(ResourceKeys.AllUsageList())){
                    usageList = context.GetHashListValue(ResourceKeys.AllUsageList());
                }
                usageList.Add(resHash);
                context.SetValue(ResourceKeys.AllUsageList(), usageList);
                ///再增加总使用次数记录
                ZmHash curUsageData =context.GetHashValue(ResourceKeys.CurUsageData());
                int prompt_tokens =resHash.GetIntValue(ResourceKeys.PromptTokens());
                int completion_tokens =resHash.GetIntValue(ResourceKeys.CompletionTokens());
                int total_tokens=resHash.GetIntValue(ResourceKeys.TotalTokens());
                int curprompt_tokens=curUsageData.GetIntValue(ResourceKeys.PromptTokensAll());
                int curcompletion_tokens=curUsageData.GetIntValue(ResourceKeys.CompletionTokensAll());
                int curtotal_tokens=curUsageData.GetIntValue(ResourceKeys.TotalTokensAll());
                curUsageData.SetValue(ResourceKeys.PromptTokensAll(), prompt_tokens+curprompt_tokens);
                curUsageData.SetValue(ResourceKeys.CompletionTokensAll(), completion_tokens+curcompletion_tokens);
                curUsageData.SetValue(ResourceKeys.TotalTokensAll(), total_tokens+curtotal_tokens);
                context.SetValue(ResourceKeys.CurUsageData(), curUsageData);
            }

        }
        public void addToolCallToContext(ZmReturnMsg context, string toolCallId)
        {
            // Flushes the buffered call: when a current function name is set, an entry with that
            // name, the concatenated arguments and the given id is appended to ToolCalls. The
            // three current-call keys are cleared in every case, so a second flush with nothing
            // buffered adds no entry.
            ZmHashList completionToolCallList = context.GetHashListValue(ResourceKeys.ToolCalls());
            string curfunctionArguments = context.GetStringValue(ResourceKeys.CurFunctionArguments());
            string curFunctionName=context.GetStringValue(ResourceKeys.CurFunctionName());
            if(!StringUtil.IsNullOrEmpty(curFunctionName)){
                ZmHash item = new ZmHash();
                item.Add(ResourceKeys.FunctionName(), curFunctionName);
                item.Add(ResourceKeys.FunctionArguments(), curfunctionArguments);
                item.Add(ResourceKeys.ToolCallId(), toolCallId);
                completionToolCallList.Add(item);
                context.SetValue(ResourceKeys.ToolCalls(), completionToolCallList);
            }
            context.SetValue(ResourceKeys.CurToolCallId(), ResourceKeys.Empty());
            context.SetValue(ResourceKeys.CurFunctionArguments(), ResourceKeys.Empty());
            context.SetValue(ResourceKeys.CurFunctionName(), ResourceKeys.Empty());
        }

        public void processAsyncRetLine(ZmReturnMsg context, ZmReturnMsg callbackData,string line, CommonInterfaceFunction callbackText)
        {
            // Handles one parsed JSON stream line, with context as the state carried from line to
            // line.
            ZmHash retHash = JsonHelper.JsonToHash(line);
            ZmHashList choiceList = retHash.GetHashListValue(ResourceKeys.Choices());
            if (choiceList.CountItems() > 0)
            {
                foreach (ZmHash item in choiceList)
                {
                    //根据计算是否增加新消息
                    ZmHash deltaItem = item.GetHashValue(ResourceKeys.Delta());
                    string c = deltaItem.GetStringValue(ResourceKeys.Content());
                    string finishReason=item.GetStringValue(ResourceKeys.FinishReason());

                    // Each non-empty text delta is appended to the running CompletionContent in
                    // context, and the parsed line is stored on callbackData under ResHash.
                    // callbackText gets a fresh OK message that holds only this chunk, not the
                    // accumulated text.
                    if (!StringUtil.IsNullOrEmpty(c))
                    {
                        string curContent = ResourceKeys.Empty();
                        if (context.ContainsKey(ResourceKeys.CompletionContent()))
                        {
                            curContent = context.GetStringValue(ResourceKeys.CompletionContent());
                        }

                        curContent=curContent + c;
                        context.SetValue(ResourceKeys.CompletionContent(), curContent);
                        ///增加返回值//写入resHash
                        callbackData.SetValue(ResourceKeys.ResHash(), retHash);
                        ZmReturnMsg newRetHash = ZmReturnMsg.OkMsg(ResourceKeys.Start());
                        newRetHash.Add(ResourceKeys.Content(), c);
                        callbackText(context, newRetHash);
                    }
                    ///机器人通知
                    ZmHashList toolCallsList = deltaItem.GetHashListValue(ResourceKeys.ToolCalls());

                    // 这里添加条件判断，确保toolCallsList存在且包含数据
                    if (toolCallsList.CountItems() > 0)
                    {
                         // Tool calls arrive in fragments. A fragment with an id starts a new call
                         // and carries the function name; later fragments without an id only add
                         // argument text. Example: id A with name f and arguments '{"q"', then
                         // arguments ':1}', then id B, flushes call A with arguments '{"q":1}'
                         // before B starts.
                         foreach (ZmHash toolCallItem in toolCallsList)
                             {
                                 int indexToolCall= toolCallItem.GetIntValue(ResourceKeys.Index());
                                 string toolCallId = toolCallItem.GetStringValue(ResourceKeys.ToolCallId());
                                 ZmHash functionHash=toolCallItem.GetHashValue(ResourceKeys.Function());
                                 string curFunctionArguments =ResourceKeys.Empty();
                                 if(context.ContainsKey(ResourceKeys.CurFunctionArguments()))
                                 {
                                     curFunctionArguments = context.GetStringValue(ResourceKeys.CurFunctionArguments());
                                 }
                                 // A new id first flushes any pending call. The local argument
                                 // buffer is reset as well, because it was read from context
                                 // before addToolCallToContext cleared it; keeping it would start
                                 // the new call with the old arguments.
                                 if(!StringUtil.IsNullOrEmpty(toolCallId)){
                                     string curToolCallId = context.GetStringValue(ResourceKeys.CurToolCallId());
                                     if(!StringUtil.IsNullOrEmpty(curToolCallId)){
                                            addToolCallToContext(context, curToolCallId);
                                            curFunctionArguments = ResourceKeys.Empty();
                                     }
                                     string functionname =functionHash.GetStringValue(ResourceKeys.FunctionName());
                                     ///写入curToolCallId
                                     context.SetValue(ResourceKeys.CurToolCallId(), toolCallId);
                                     context.SetValue(ResourceKeys.CurFunctionName(), functionname);
                                 }
                                 ///处理函数参数部分
                                 string argumentsk=functionHash.GetStringValue(ResourceKeys.FunctionArguments());
                                 // Argument fragments are concatenated in arrival order and
                                 // written back, so the next line continues from them.
                                 if(!StringUtil.IsNullOrEmpty(argumentsk)){
                                      curFunctionArguments=curFunctionArguments + argumentsk;
                                     context.SetValue(ResourceKeys.CurFunctionArguments(), curFunctionArguments);
                                 }
                             }
                        
                    }
       
                    //如果是结束的原因exit，则应该补充函数调用
                    if(StringUtil.Equal(finishReason, ResourceKeys.ToolCalls())){
                        // A finish reason equal to the ToolCalls key flushes the last pending call
                        // here, since no later id arrives to flush it.
                        string curToolCallId = context.GetStringValue(ResourceKeys.CurToolCallId());
                         if(!StringUtil.IsNullOrEmpty(curToolCallId)){
                            addToolCallToContext(context, curToolCallId);
                         }
                    }

                       
                }
            }
            // Usage is accumulated for every parsed line, whether or not it carried text, but only
            // when the line holds the ResponseHash entry.
            setUsageData(context,retHash);
        }
        public void setOptionsToPostData(ZmHash context,ZmHash postsMain){
            // Copies only the options present in context into the body; absent keys add nothing.
            // Temperature keeps its own key, while MaxTokens, Tools, ResponseFormat and Stop are
            // written under their body field names. ToolChoice is wrapped as a hash with a Type
            // entry, and AllowSearch adds a function-type search tool choice only when true.
            // BodyDatas is copied under the same key.
            if(context.ContainsKey(ResourceKeys.Temperature())){
                postsMain.Add(ResourceKeys.Temperature(), context.GetVal(ResourceKeys.Temperature()));
            }
            if(context.ContainsKey(ResourceKeys.MaxTokens())){
                postsMain.Add(ResourceKeys.MaxTokensField(), context.GetVal(ResourceKeys.MaxTokens()));
            }
            ///特殊的options数值
            if(context.ContainsKey(ResourceKeys.AllowSearch())&&context.GetBoolValue(ResourceKeys.AllowSearch())){
                ZmHash type = new ZmHash();
                type.Add(ResourceKeys.Type(), ResourceKeys.FunctionType());
                postsMain.Add(ResourceKeys.SearchToolChoice(), type);
            }
            
            ///如果支持Tools
            if(context.ContainsKey(ResourceKeys.Tools())){
                postsMain.Add(ResourceKeys.ToolsField(), context.GetVal(ResourceKeys.Tools()));
            }
            if(context.ContainsKey(ResourceKeys.ResponseFormat())){
                postsMain.Add(ResourceKeys.ResponseFormatField(), context.GetVal(ResourceKeys.ResponseFormat()));
            }
            if(context.ContainsKey(ResourceKeys.ToolChoice())){
                ZmHash okHash = new ZmHash();
                okHash.Add(ResourceKeys.Type(), context.GetVal(ResourceKeys.ToolChoice()));

                postsMain.Add(ResourceKeys.ToolChoiceField(), okHash);
            }
            if(context.ContainsKey(ResourceKeys.Stop())){
                postsMain.Add(ResourceKeys.StopField(), context.GetVal(ResourceKeys.Stop()));
            }
            ///额外的JSON body数据
            if(context.ContainsKey(ResourceKeys.BodyDatas())){
                ZmHashList bodyDatas = context.GetHashListValue(ResourceKeys.BodyDatas());
                postsMain.Add(ResourceKeys.BodyDatas(), bodyDatas);
            }
        }
        public ZmReturnMsg completionsAsync(ZmHashList messages, string system,ZmHash context, ZmReturnMsg asyncContext, CommonInterfaceFunction asyncCallBack)
        {
             // Streaming variant: responses reach asyncCallBack as they arrive and asyncContext
             // accumulates text, tool calls and usage; the returned message is only what the async
             // request call returned.
             return completionsCore(messages, system,context,true, asyncContext, asyncCallBack);

        }

    }

}
