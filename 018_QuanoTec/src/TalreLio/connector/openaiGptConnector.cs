/*
 * Talks to an OpenAI-style chat-completions endpoint, either as one synchronous request or as a
 * streamed request whose pieces are handed to a caller callback. completionsCore is the shared
 * path: it prepends the system message, picks the model with a fallback, merges context options,
 * adds the authorization header and sends. completions and completionsAsync only choose sync or
 * streaming mode. Synchronous replies are unpacked by processRetMsg, which reads the first choice
 * and adds token usage through setUsageData. Streamed JSON lines go through processAsyncRetLine,
 * which keeps running text, tool-call buffers and usage totals in the caller's context message
 * across calls.
 */
using Google.Protobuf;
using System;

using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Toolkit.TalreLio.common.framework;
using QuanoTec.Sys.Formula;
using TalreLio.connector;

using com.jalvanix.ixritec.appcom.common.util;

using Cxpsr = Core2.ResourceKeys;

namespace TalreLio.connector
{
    /// <summary>
    /// openai Chatgpt
    /// </summary>
    public class openaiGptConnector : ConnectorBase, IAiBigModelConnector
    {
        /// <summary>
        /// Backing fields for the properties below. ClientSecret goes into the request header, and
        /// ModelName picks the model, with a default used when it is empty.
        /// </summary>
        private string clientId;
        private string clientSecret;
        private string modelName;
        /// <summary>
        /// 获取当前baseUrl
        /// </summary>
        /// <returns></returns>
        public string getCurBaseUrl()
        {
            // Callers prepend this to an endpoint path, so it must never be empty; a null or empty
            // BaseUrl is replaced by a default address key.
            string thebaseUrl = BaseUrl;
            if (StringUtil.IsNullOrEmpty(thebaseUrl))
            {
                thebaseUrl = Cxpsr.asfw();

            }

            return thebaseUrl;
        }




        /// <summary>
        /// 普通对话
        /// 这和普通的gpt对话形式一致，也可以正常调用聊天接口，同时支持多轮问答
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="system"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public ZmReturnMsg completionsCore(ZmHashList messages, string system, ZmHash context, bool isAsyncStream, ZmReturnMsg asyncContext, CommonInterfaceFunction asyncCallBack)
        {
            // The optional system entry is placed ahead of the caller's messages, which are added
            // as the same objects in the same order.
            ZmHashList postSysMessages = new ZmHashList();
            if (!StringUtil.IsNullOrEmpty(system))
            {
                ZmHash hash = new ZmHash();
                hash.Add(Cxpsr.aler(), Cxpsr.aqxb()); //添加type
                hash.Add(Cxpsr.ajer(), system);//添加文本
                postSysMessages.Add(hash);
            }
            foreach (var hash in messages)
            {
                postSysMessages.Add(hash);
            }

            // An empty ModelName falls back to a default key, so the body always names a model.
            string post_ModelName = ModelName;
            if (StringUtil.IsNullOrEmpty(post_ModelName))
            {
                post_ModelName = Cxpsr.alih();
            }

            string postUrl = Cxpsr.bojw();
            postUrl = getCurBaseUrl() + postUrl;



            ZmHash postConfig = new ZmHash();
            ZmHash postsMain = new ZmHash();
            postsMain.Add(Cxpsr.auzo(), post_ModelName);
            postsMain.Add(Cxpsr.bckg(), postSysMessages);


            //添加上下文配置的参数
            setOptionsToPostData(context, postsMain);
            // The stream flag enters the body only on the streaming path; synchronous bodies
            // contain no such entry.
            if (isAsyncStream)
            {
                // 按照异步请求处理
                postsMain.Add(Cxpsr.boim(), true);
            }


            ZmHash postConnect = HttpUtil.BuildJsonPostConfig(postUrl, postConfig, postsMain);


            ZmHash postsHeaders = new ZmHash();
            postsHeaders.Add(Cxpsr.aklj(), Cxpsr.beip() + ClientSecret);
            HttpUtil.SetHeaderToConfig(postConnect, postsHeaders);

            // The same key is also set on the connection config, as the Bindings streaming
            // connector does, so stream mode is signalled both in the body and to HttpUtil.
            if (isAsyncStream)
            {
                // 按照异步请求处理
                HttpUtil.ConfigSetConfigKeyValues(postConnect, Cxpsr.akos(), true);
            }



            //写入日志（不含请求头）
            string json = JsonHelper.HashToJson(postsMain);
            // Only the body is serialized; the secret-bearing header lives on postConnect, not
            // postsMain, so it stays out of the log.
            log(Cxpsr.bojx() + json);
            log(Cxpsr.bojy());

            // Both branches below replace this default, so it is never returned as it stands.
            ZmReturnMsg retMsg = ZmReturnMsg.OkMsg(Cxpsr.akle());
            if (isAsyncStream)
            {
                // HttpUtil calls this lambda with response data. Its own return value (an error
                // for the end marker, OK otherwise) goes back to HttpUtil, while results reach the
                // caller only through asyncCallBack.
                retMsg = HttpUtil.RequestByConfigAsync(postConnect, asyncContext, (callbackContext, callbackData) =>
                {
                    if (callbackData.IsStatusOk())
                    {
                        string responseText = StringUtil.Trim(HttpUtil.GetResponseString(callbackData));
                        // Text with the prefix key at index 0 is cut from index 6 on. If the rest
                        // equals the end-marker key, no callback is made. Otherwise the trimmed
                        // text is parsed as JSON when it starts with the other prefix key, or
                        // forwarded raw under the content key.
                        if (StringUtil.IndexOf(responseText, Cxpsr.bnvt()) == 0)
                        {
                            string dataText = StringUtil.SubString(responseText, 6, -1);
                            if (StringUtil.Equal(dataText, Cxpsr.bnvh()))
                            {
                                return ZmReturnMsg.ErrorMsg(Cxpsr.aifr());
                            }
                            string lineText = StringUtil.Trim(dataText);
                            if (StringUtil.IndexOf(lineText, Cxpsr.aiyn()) == 0)
                            {
                                processAsyncRetLine(callbackContext, callbackData, lineText, asyncCallBack);
                            }
                            else
                            {
                                callbackData.Add(Cxpsr.ajer(), lineText);
                                asyncCallBack(callbackContext, callbackData);
                            }
                        }
                        else
                        {
                            // Unprefixed text is also checked for the end marker; non-empty text
                            // is forwarded as plain content, and empty text produces no callback.
                            if (StringUtil.Equal(responseText, Cxpsr.bnvh()))
                            {
                                return ZmReturnMsg.ErrorMsg(Cxpsr.aifr());
                            }
                            if (!StringUtil.IsNullOrEmpty(responseText))
                            {
                                callbackData.Add(Cxpsr.ajer(), responseText);
                                asyncCallBack(callbackContext, callbackData);
                            }
                        }
                    }
                    else
                    {
                        // A failed status is forwarded unchanged so the caller sees the error
                        // data.
                        asyncCallBack(callbackContext, callbackData);
                    }
                    return ZmReturnMsg.OkMsg(Cxpsr.akle());
                });
            }
            else
            {
                // Synchronous path: the raw HTTP reply comes back, and callers such as
                // getCompletionsResult run processRetMsg on it.
                retMsg = HttpUtil.RequestByConfig(postConnect);
            }

            //写入日志
            string retJson = JsonHelper.HashToJson(retMsg);
            // In streaming mode this logs what RequestByConfigAsync returned, not the streamed
            // text.
            log(Cxpsr.boio() + retJson);

            //必须返回retMsg.
            return retMsg;
        }

        public string ClientId { get => clientId; set => clientId = value; }
        public string ClientSecret { get => clientSecret; set => clientSecret = value; }
        public string ModelName { get => modelName; set => modelName = value; }

        public ZmReturnMsg processRetMsg(ZmReturnMsg retMsg, ZmHash context)
        {
            // Non-OK replies are returned untouched; only OK replies are parsed.
            if (retMsg.IsStatusOk())
            {
                ZmHash resJsonHash = HttpUtil.GetResponseJsonHash(retMsg);
                //"choices":[{"index":0,"message":{"role":"assistant","content":""},"finish_reason":"stop"}]
                ZmHashList choices = resJsonHash.GetHashListValue(Cxpsr.bckl());
                if (choices.CountItems() > 0)
                {
                    ZmHash firstChoice = choices.GetItemAt(0);
                    ZmHash retInfo = firstChoice.GetHashValue(Cxpsr.alfm());
                    // The first choice is accepted only when its role equals the expected key.
                    // Then its content becomes MsgContent, the whole parsed JSON is attached, and
                    // usage is accumulated on the message.
                    if (StringUtil.Equal(retInfo.GetStringValue(Cxpsr.aler()), Cxpsr.alhy()))
                    {
                        retMsg.MsgContent = retInfo.GetStringValue(Cxpsr.ajer());
                        retMsg.Add(Cxpsr.boir(), resJsonHash);
                        setUsageData(retMsg, resJsonHash);
                        return retMsg;
                    }
                }

                // Reached when there are no choices or the role differs. The top-level value under
                // the same key a choice uses for its message is appended as error detail when
                // non-empty, and the status is set to the failure key.
                string amsg = Cxpsr.boiu();
                string apiError = resJsonHash.GetStringValue(Cxpsr.alfm());
                if (!StringUtil.IsNullOrEmpty(apiError))
                {
                    amsg += Cxpsr.aiym() + apiError;
                }

                retMsg.MsgContent = amsg;
                retMsg.MsgStatus = Cxpsr.aklf();
            }

            return retMsg;
        }

        /// <summary>
        /// 
        ///  聊天函数，无接口逻辑
        /// 参见函数completion
        /// </summary>
        /// <param name="messages">聊天消息列表</param>
        /// <param name="system">system角色的消息</param>
        /// <returns>返回为聊天内容文本</returns>
        public String getChatStringResult(ZmHashList messages, string system)
        {
            // The text has already passed processRetMsg. On failure the error text gets a fixed
            // prefix instead of throwing, so callers always receive a string.
            ZmReturnMsg _retMsg = getChatResult(messages, system);

            if (_retMsg.IsStatusOk())
            {
                return _retMsg.MsgContent;
            }
            else
            {
                return Cxpsr.boiv() + _retMsg.MsgContent;
            }
        }


        /// <summary>
        /// 试验聊天的代码片段
        /// </summary>
        /// <returns></returns>
        public string test()
        {
            // Overwrites any earlier credentials and model with resource-key values, then sends a
            // single message entry together with a system text.
            ClientId = Cxpsr.bcjo();
            ClientSecret = Cxpsr.bokr();
            ModelName = Cxpsr.alih();
            ZmHashList messages = new ZmHashList();
            ZmHash _hash = new ZmHash();
            // role 4种value  system、user、assistant、tool .
            _hash.Add(Cxpsr.aler(), Cxpsr.ales());
            _hash.Add(Cxpsr.ajer(), Cxpsr.algx());
            messages.Add(_hash);
            return getChatStringResult(messages, Cxpsr.alff());
        }


        /// <summary>
        /// 和gpt对话，聊天
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        public ZmReturnMsg Chat(ZmHashList messages, string system)
        {
            // An empty context means no extra options are sent. Unlike getChatResult, the raw
            // reply is returned without processRetMsg.
            ZmHash context = new ZmHash();
            return completions(messages, system, context);
        }

        /// <summary>
        /// 和gpt对话，聊天
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        public ZmReturnMsg getChatResult(ZmHashList messages, string system)
        {
            // Same request as Chat, but the reply is unpacked by processRetMsg through
            // getCompletionsResult.
            ZmHash context = new ZmHash();
            return getCompletionsResult(messages, system, context);
        }

        /// <summary>
        /// gpt对话
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="system"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public ZmReturnMsg getCompletionsResult(ZmHashList messages, string system, ZmHash context)
        {
            // processRetMsg receives context but does not read it; the result is carried on the
            // message itself.
            ZmReturnMsg retMsg = completions(messages, system, context);
            return processRetMsg(retMsg, context);
        }


        /// <summary>
        /// 同步聊天接口
        /// system: system角色的消息，对系统的标识
        ///https://platform.openai.com/docs/guides/text-generation/chat-completions-api
        /// 参数见文档  /dashboard/account/limits  或 https://platform.openai.com/docs/api-reference/models/list
        /// </summary>
        /// <param name="messages">必填，含role和content两个属性</param>
        /// <param name="system">system角色的消息</param>
        /// <param name="context">上下文配置参数</param>
        /// <returns></returns>
        public ZmReturnMsg completions(ZmHashList messages, string system, ZmHash context)

        {
            // Synchronous mode passes a null asyncContext and a callback that just returns its
            // first argument; the sync branch of completionsCore never invokes it.
            return completionsCore(messages, system, context, false, null, (callbackContext, callbackData) => { return callbackContext; });
        }


        /// <summary>
        /// 聊天对话中 usage 的统计
        ///    "usage":{"prompt_tokens":12,"completion_tokens":12,"total_tokens":24}}    
        ///     "usage":{"prompt_tokens":10,"total_tokens":10,"completion_tokens":0} 
        /// </summary>
        /// <param name="context"></param>
        /// <param name="reshash"></param>
        public void setUsageData(ZmReturnMsg context, ZmHash reshash)
        {
            //usage 是一个综合统计，Usage_Hist是一个列表，记录每轮的统计值
            if (reshash.ContainsKey(Cxpsr.bois()))
            {
                // Runs only when the response has a usage entry. Each call appends the raw usage
                // hash to a history list and adds its three counts into running totals stored
                // under their own keys. Example: replies with 12, 12, 24 and then 10, 0, 10 leave
                // totals of 22, 12, 34 and two history entries.
                ZmHash usageHash = reshash.GetHashValue(Cxpsr.bois());
                //每轮放入 Usage_Hist
                ZmHashList usageHistList = new ZmHashList();
                // A missing history starts as a new list; SetValue stores it back so a newly
                // created list is kept.
                if (context.ContainsKey(Cxpsr.boka()))
                {
                    usageHistList = context.GetHashListValue(Cxpsr.boka());
                }
                usageHistList.Add(usageHash);
                context.SetValue(Cxpsr.boka(), usageHistList);
                //将统计值放入usage
                ZmHash usageObj = context.GetHashValue(Cxpsr.bokb());
                int promp = usageHash.GetIntValue(Cxpsr.bojr());
                int compl = usageHash.GetIntValue(Cxpsr.bojt());
                int total = usageHash.GetIntValue(Cxpsr.bokc());
                //原有值
                int oldpromp = usageObj.GetIntValue(Cxpsr.bokd());
                int oldcompl = usageObj.GetIntValue(Cxpsr.boke());
                int oldtotal = usageObj.GetIntValue(Cxpsr.bokf());
                usageObj.SetValue(Cxpsr.bokd(), promp + oldpromp);
                usageObj.SetValue(Cxpsr.boke(), compl + oldcompl);
                usageObj.SetValue(Cxpsr.bokf(), total + oldtotal);

                context.SetValue(Cxpsr.bokb(), usageObj);
            }
        }

        public void addToolCallToContext(ZmReturnMsg context, string toolCallId)
        {
            // Builds one entry from buffers that processAsyncRetLine fills: toolname (set from
            // func), toolcallid (the concatenated text pieces) and the parameter, which callers
            // pass the buffered name. With an empty toolname no entry is added, but all three
            // buffers are still reset to the empty key so the next call starts fresh.
            ZmHashList toolCallList = context.GetHashListValue(Cxpsr.alfg());
            string toolcallid = context.GetStringValue(Cxpsr.bcko());
            string toolname = context.GetStringValue(Cxpsr.bckq());
            if (!StringUtil.IsNullOrEmpty(toolname))
            {
                ZmHash aToolCallHash = new ZmHash();
                aToolCallHash.Add(Cxpsr.ajsv(), toolname);
                aToolCallHash.Add(Cxpsr.alfh(), toolcallid);
                aToolCallHash.Add(Cxpsr.ajwg(), toolCallId);

                toolCallList.Add(aToolCallHash);
                context.SetValue(Cxpsr.alfg(), toolCallList);
            }
            //将中间缓冲清空.
            context.SetValue(Cxpsr.bckp(), Cxpsr.ahpr());
            context.SetValue(Cxpsr.bckq(), Cxpsr.ahpr());
            context.SetValue(Cxpsr.bcko(), Cxpsr.ahpr());

        }

        /// <summary>
        /// 处理一行异步返回数据。
        /// </summary>
        /// <param name="context"></param>
        public void processAsyncRetLine(ZmReturnMsg context, ZmReturnMsg callbackData, string line, CommonInterfaceFunction callbackText)
        {
            // Parses one streamed JSON line. For every choice, the content fragment is appended to
            // running text in context, and the fragment alone is sent to callbackText in a new OK
            // message, with the parsed line placed on callbackData. Usage in the line is
            // accumulated even when there are no choices.
            var curLineHash = JsonHelper.JsonToHash(line);
            ZmHashList choices = curLineHash.GetHashListValue(Cxpsr.bckl());
            if (choices.CountItems() > 0)
            {
                foreach (ZmHash ch in choices)
                {
                    ZmHash delhash = ch.GetHashValue(Cxpsr.bckm());
                    string delstr = delhash.GetStringValue(Cxpsr.ajer());
                    string firstFinishReason = ch.GetStringValue(Cxpsr.bckn());
                    if (!StringUtil.IsNullOrEmpty(delstr))
                    {
                        //处理上下文.
                        string beforestr = Cxpsr.ahpr();
                        // The running text starts empty when its key is absent. Fragments "Hel"
                        // then "lo" leave "Hello" stored, while callbackText sees each piece
                        // separately.
                        if (context.ContainsKey(Cxpsr.bckb()))
                        {
                            beforestr = context.GetStringValue(Cxpsr.bckb());
                        }


                        beforestr = beforestr + delstr;
                        context.SetValue(Cxpsr.bckb(), beforestr);

                        //将最近一行数据，传回去做observe回调.
                        callbackData.SetValue(Cxpsr.boir(), curLineHash);

                        //可见部分：
                        ZmReturnMsg theNewARetMsg = ZmReturnMsg.OkMsg(Cxpsr.akle());

                        theNewARetMsg.Add(Cxpsr.ajer(), delstr);

                        //回调当前行
                        callbackText(context, theNewARetMsg);
                    }


                    //处理functionCallArray. 参考：https://platform.openai.com/docs/guides/function-calling
                    ZmHashList functionCallArray = delhash.GetHashListValue(Cxpsr.alfg());
                    if (functionCallArray.CountItems() > 0)
                    {
                        // A fragment carrying a name starts a new tool call. Any call still
                        // buffered is flushed first, and because flushing empties the buffers,
                        // thestr is reloaded. Fragments without a name only extend the current
                        // call's text.
                        foreach (ZmHash fc in functionCallArray)
                        {

                            fc.GetIntValue(Cxpsr.aqcn());


                            string aname = fc.GetStringValue(Cxpsr.ajwg());
                            ZmHash func = fc.GetHashValue(Cxpsr.ahvu());
                            string thestr = Cxpsr.ahpr();
                            if (context.ContainsKey(Cxpsr.bcko()))
                            {
                                thestr = context.GetStringValue(Cxpsr.bcko());
                            }

                            //新的工具调用.
                            if (!StringUtil.IsNullOrEmpty(aname))
                            {
                                string curtoolcallname = context.GetStringValue(Cxpsr.bckp());
                                //如果缓冲里面有上一个工具调用
                                if (!StringUtil.IsNullOrEmpty(curtoolcallname))
                                {
                                    addToolCallToContext(context, curtoolcallname);
                                    thestr = context.GetStringValue(Cxpsr.bcko());
                                }

                                string curtollcallid = func.GetStringValue(Cxpsr.ajsv());
                                context.SetValue(Cxpsr.bckp(), aname);
                                context.SetValue(Cxpsr.bckq(), curtollcallid);
                            }

                            // Pieces are concatenated in arrival order; "ab" then "cd" are stored
                            // as "abcd".
                            string newdel = func.GetStringValue(Cxpsr.alfh());
                            if (!StringUtil.IsNullOrEmpty(newdel))
                            {
                                thestr = thestr + newdel;
                                context.SetValue(Cxpsr.bcko(), thestr);
                            }
                        }
                    }

                    // When the finish reason equals the key also used for the tool-call list, the
                    // last buffered call is flushed, since no later named fragment will trigger
                    // it.
                    if ((StringUtil.Equal(firstFinishReason, Cxpsr.alfg())))
                    {
                        string tcid = context.GetStringValue(Cxpsr.bckp());
                        if (!StringUtil.IsNullOrEmpty(tcid))
                        {
                            addToolCallToContext(context, tcid);
                        }
                    }
                }
            }
            //处理chat返回的usage数据..
            setUsageData(context, curLineHash);
        }

        /// <summary>
        /// 添加其他设置（extra-body）
        /// </summary>
        /// <param name="context"></param>
        /// <param name="postsMain"></param>
        public void setOptionsToPostData(ZmHash context, ZmHash postsMain)
        {
            //添加 temperature 采样温度  选填，默认为1
            if (context.ContainsKey(Cxpsr.bokg()))
            {
                // Each option is copied only when present. Several are written under a different
                // body key than the one they are read from; for example, the value read at bokh is
                // written at boki.
                postsMain.Add(Cxpsr.bokg(), context.GetVal(Cxpsr.bokg()));
            }

            //添加 top_p 核采样概率 选填，默认为1
            if (context.ContainsKey(Cxpsr.bokh()))
            {
                postsMain.Add(Cxpsr.boki(), context.GetVal(Cxpsr.bokh()));
            }

            //添加JsonMode
            if (context.ContainsKey(Cxpsr.bokj()) && context.GetBoolValue(Cxpsr.bokj()) == true)
            {
                // The JSON-mode flag must be present and true. It adds a small object with a fixed
                // type value rather than copying the flag itself.
                ZmHash pack = new ZmHash();
                pack.Add(Cxpsr.ahqd(), Cxpsr.bjfo());
                postsMain.Add(Cxpsr.bokk(), pack);
            }

            //添加 stop 停止词 选填，默认为null
            if (context.ContainsKey(Cxpsr.bokl()))
            {
                postsMain.Add(Cxpsr.bokm(), context.GetVal(Cxpsr.bokl()));
            }

            if (context.ContainsKey(Cxpsr.bokn()))
            {
                postsMain.Add(Cxpsr.boko(), context.GetVal(Cxpsr.bokn()));
            }

            if (context.ContainsKey(Cxpsr.bokp()))
            {
                // This option's value is wrapped in an object under the same inner key the
                // JSON-mode object uses.
                ZmHash pack = new ZmHash();
                pack.Add(Cxpsr.ahqd(), context.GetVal(Cxpsr.bokp()));
                postsMain.Add(Cxpsr.bokq(), pack);
            }

            if (context.ContainsKey(Cxpsr.aycp()))
            {
                postsMain.Add(Cxpsr.aniv(), context.GetVal(Cxpsr.aycp()));
            }

            //工具组
            if (context.ContainsKey(Cxpsr.alfe()))
            {
                // The tool list is passed through unchanged under the same key.
                ZmHashList tools = context.GetHashListValue(Cxpsr.alfe());

                postsMain.Add(Cxpsr.alfe(), tools);
            }
        }


        /// <summary>
        /// 异步聊天接口
        /// system: system角色的消息，对系统的标识
        ///https://platform.openai.com/docs/guides/text-generation/chat-completions-api
        /// 参数见文档  /dashboard/account/limits  或 https://platform.openai.com/docs/api-reference/models/list
        /// </summary>
        /// <param name="messages">必填，含role和content两个属性</param>
        /// <param name="system">system角色的消息</param>
        /// <param name="context">上下文配置参数</param>
        /// <returns></returns>
        public ZmReturnMsg completionsAsync(ZmHashList messages, string system, ZmHash context, ZmReturnMsg asyncContext, CommonInterfaceFunction asyncCallBack)
        {
            // Streaming mode: the return value is whatever RequestByConfigAsync gives back. Reply
            // text reaches the caller through asyncCallBack, with running state kept in
            // asyncContext.
            return completionsCore(messages, system, context, true, asyncContext, asyncCallBack);
        }

    }


}
