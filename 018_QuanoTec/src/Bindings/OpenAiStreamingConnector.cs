/*
 * Sends a chat request to an OpenAI-style completions endpoint with streaming switched on,
 * collects the streamed reply line by line, and joins the text fragments into one answer. It
 * reuses the parent connector's getCurBaseUrl, ModelName, ClientSecret and log. RequestStream
 * builds the body and headers and registers a callback that only fills a list. It then sends the
 * request synchronously and passes that list to joinStreamContent, whose result replaces
 * MsgContent on the returned message.
 */
using System;
using System.Text;
using System.Collections.Generic;

using QuanoTec.Toolkit.TalreLio.common.framework;
using com.jalvanix.ixritec.appcom.common.framework;
using TalreLio.connector;
using com.jalvanix.ixritec.appcom.common.util;



namespace Bindings
{
    //继承于 用open_ai格式，以流式方式完成大模型的接口



    internal class OpenAiStreamingConnector : openaiGptConnector, IAiBigModelConnector
    {
        public OpenAiStreamingConnector()
        {

            // Setting BaseUrl here makes getCurBaseUrl return this address, because it only falls
            // back to its default when BaseUrl is null or empty.
            BaseUrl = Core2.ResourceKeys.breb();
        }



        /// <summary>
        /// 普通对话
        /// 这和普通的gpt对话形式一致，也可以正常调用聊天接口，同时支持多轮问答
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="system"></param>
        /// <param name="reserved"></param>
        /// <returns></returns>
        public ZmReturnMsg RequestStream(ZmHashList messages, string system, string reserved)
        {
            // The system text, when given, becomes the first entry so it comes before every caller
            // message. Caller entries follow in their original order, and the caller's list itself
            // is not modified.
            ZmHashList postSysMessages = new ZmHashList();
            if (!StringUtil.IsNullOrEmpty(system))
            {
                ZmHash hash = new ZmHash();
                hash.Add(Core2.ResourceKeys.aler(), Core2.ResourceKeys.aqxb()); //添加type
                hash.Add(Core2.ResourceKeys.ajer(), system);//添加文本
                postSysMessages.Add(hash);
            }
            foreach (var hash in messages)
            {
                postSysMessages.Add(hash);
            }

            string postUrl = Core2.ResourceKeys.brec();
            postUrl = getCurBaseUrl() + postUrl;



            ZmHash postConfig = new ZmHash();
            ZmHash postsMain = new ZmHash();
            postsMain.Add(Core2.ResourceKeys.auzo(), ModelName);
            postsMain.Add(Core2.ResourceKeys.bckg(), postSysMessages);
            // Unlike completionsCore, this body always carries the true flag and the fixed number
            // 600 under their keys, and no context options are merged in.
            postsMain.Add(Core2.ResourceKeys.boim(), true);
            postsMain.Add(Core2.ResourceKeys.bred(), 600);

            ZmHash postConnect = HttpUtil.BuildJsonPostConfig(postUrl, postConfig, postsMain);


            ZmHash postsHeaders = new ZmHash();
            // The secret is appended to a fixed prefix to form one header value; headers sit on
            // postConnect, so the body log below never includes them.
            postsHeaders.Add(Core2.ResourceKeys.aklj(), Core2.ResourceKeys.beip() + ClientSecret);
            HttpUtil.SetHeaderToConfig(postConnect, postsHeaders);

            //写入日志（不含请求头）
            string json = JsonHelper.HashToJson(postsMain);
            log(Core2.ResourceKeys.boin() + json);

            //按行收集流式返回数据
            ZmHash streamConfig = new ZmHash();
            // The callback only appends, so lines keeps arrival order; the list is read only after
            // RequestByConfig has returned.
            List<string> lines = new List<string>();
            Action<string> onLine = line => lines.Add(line);
            streamConfig.Add(Core2.ResourceKeys.akos(), true);
            streamConfig.Add(Core2.ResourceKeys.akot(), onLine);
            HttpUtil.SetConfigToConfig(postConnect, streamConfig);

            ZmReturnMsg retMsg = HttpUtil.RequestByConfig(postConnect);

            //写入日志
            string retJson = JsonHelper.HashToJson(retMsg);
            log(Core2.ResourceKeys.boio() + retJson);

            // Any MsgContent the request set is overwritten, so the result is an empty string when
            // no line carried content.
            retMsg.MsgContent = joinStreamContent(lines);

            //必须返回retMsg.
            return retMsg;
        }

        /// <summary>
        /// 将流式返回的各行拼接为完整文本
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        private string joinStreamContent(List<string> lines)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string line in lines)
            {
                if (!string.IsNullOrEmpty(line))
                {
                    string trimmed = line.Trim();
                    // Only lines starting with the prefix key are parsed. Their first five
                    // characters are dropped, and the remainder must begin with { and end with }
                    // before it is parsed, so other lines are skipped.
                    if (trimmed.StartsWith(Core2.ResourceKeys.ajej()))
                    {
                        string payload = trimmed.Substring(5).Trim();
                        if (payload.StartsWith('{') && payload.EndsWith('}'))
                        {
                            ZmHashList choices = JsonHelper.JsonToHash(payload).GetHashListValue(Core2.ResourceKeys.bckl());
                            if (choices.CountItems() > 0)
                            {
                                // Only the first choice is read; fragments "Hel" and "lo" from two
                                // lines are appended to give "Hello".
                                string content = choices.GetItemAt(0).GetHashValue(Core2.ResourceKeys.bckm()).GetStringValue(Core2.ResourceKeys.ajer());
                                if (!string.IsNullOrEmpty(content))
                                {
                                    sb.Append(content);
                                }
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }






    }
}
