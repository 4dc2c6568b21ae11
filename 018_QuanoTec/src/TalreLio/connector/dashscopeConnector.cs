/*
 * Builds JSON HTTP requests for chat, text generation, text-to-image and text-to-video calls,
 * sends them through HttpUtil, and turns the responses into ZmReturnMsg results. Every request
 * goes to getCurBaseUrl() plus a path from ResourceKeys and carries a bearer Authorization header
 * built from ClientSecret. Chat runs through completions and then processRetMsg, while
 * textGeneration pairs with textGenerationRetMsg. Image and video jobs are submitted as tasks
 * whose id getTaskIdOrErrors extracts, and querytasks with getTaskResultOrErrors polls that id
 * later. Each parsing method returns a non-OK HTTP result untouched; otherwise it either fills
 * MsgContent or marks the message failed with a composed error text.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Toolkit.TalreLio.common.framework;
using Core2;

namespace TalreLio.connector
{
/// <summary>
/// Implements IAiBigModelConnector on top of ConnectorBase. Its only own state is the three
/// credential and model fields, so each call reads BaseUrl, ModelName and ClientSecret at the
/// moment it runs.
/// </summary>
public class dashscopeConnector : QuanoTec.Sys.Formula.ConnectorBase, com.jalvanix.ixritec.appcom.common.framework.IAiBigModelConnector
{
    /// <summary>
    /// Returns the configured BaseUrl, or DefaultBaseUrl() when it is null or empty. Request
    /// methods join this to their path by plain string concatenation, so no separator is inserted
    /// between the base and the path.
    /// </summary>
    public string getCurBaseUrl()
    {
        string baseUrl = this.BaseUrl;
        if (StringUtil.IsNullOrEmpty(baseUrl))
        {
            return ResourceKeys.DefaultBaseUrl();
        }
        return baseUrl;
    }

    /// <summary>
    /// Sends a chat request in the nested layout, where messages sit under the input object and the
    /// result format goes under parameters. It returns the raw HTTP result, which
    /// textGenerationRetMsg can parse. The context argument is not read here, and messages must not
    /// be null because foreach over it would throw.
    /// </summary>
    public ZmReturnMsg textGeneration(ZmHashList messages, string system, ZmHash context)
    {
        ZmHash zmHash0 = new ZmHash();
        ZmHashList zmHashList1 = new ZmHashList();

        // 当 system 非空，先添加系统角色的消息
        if (!StringUtil.IsNullOrEmpty(system))
        {
            ZmHash zmSysHash = new ZmHash();
            zmSysHash.Add(ResourceKeys.RoleKey(), ResourceKeys.SystemRole());
            zmSysHash.Add(ResourceKeys.ContentKey(), system);
            zmHashList1.Add(zmSysHash);
        }

        // 附加用户的聊天消息
        foreach (ZmHash item in messages)
        {
            // The caller's message hashes are appended as the same objects after the optional
            // system entry, so the system prompt, when given, is always first in the list.
            zmHashList1.Add(item);
        }

        zmHash0.Add(ResourceKeys.MessagesKey(), zmHashList1);
        ZmHash itemHash = new ZmHash();
        // Asks for the message result format; the parsers below read the reply from the first
        // choice's message entry.
        itemHash.Add(ResourceKeys.ResultFormatKey(), ResourceKeys.MessageKey());

        // ModelName 取空字符串时，使用默认的模型名称
        string tmpModelName = this.ModelName;
        // A null or empty ModelName falls back to DefaultModelName() for this request only; the
        // field itself is not changed.
        if (StringUtil.IsNullOrEmpty(tmpModelName))
        {
            tmpModelName = ResourceKeys.DefaultModelName();
        }

        // 获取URL
        string requestUrl = ResourceKeys.TextGenerationPath();
        requestUrl = getCurBaseUrl() + requestUrl;

        // 组织请求URL
        ZmHash urlHash = new ZmHash();
        ZmHash bodyHash = new ZmHash();
        bodyHash.Add(ResourceKeys.ModelKey(), tmpModelName);
        bodyHash.Add(ResourceKeys.InputKey(), zmHash0);
        bodyHash.Add(ResourceKeys.ParametersKey(), itemHash);

        ZmHash retHash = HttpUtil.BuildJsonPostConfig(requestUrl, urlHash, bodyHash);

        // The request is serialized for the log before SetHeaderToConfig adds the Authorization
        // header below, so the logged JSON does not contain the bearer secret. Logging after the
        // header step would change that.
        string json = JsonHelper.HashToJson(retHash);
        log(ResourceKeys.RequestLogPrefix() + json);

        // 组织请求报文头
        ZmHash headHash = new ZmHash();
        // The header value is the bearer prefix concatenated with ClientSecret; an unset secret
        // yields just the prefix.
        headHash.Add(ResourceKeys.AuthorizationHeader(), ResourceKeys.BearerPrefix() + this.ClientSecret);
        HttpUtil.SetHeaderToConfig(retHash, headHash);

        // 发送请求
        ZmReturnMsg retMsg = HttpUtil.RequestByConfig(retHash);
        string jsonResult = JsonHelper.HashToJson(retMsg);
        log(ResourceKeys.ResponseLogPrefix() + jsonResult);

        return retMsg;
    }

    /// <summary>
    /// Submits an image job and returns its task id in MsgContent rather than images; callers then
    /// poll querytasks with that id. negative_prompt is sent only when non-empty, and count is
    /// passed through with no range check here.
    /// </summary>
    public ZmReturnMsg text2image(string prompt, string negative_prompt, int width, int height, int count)
    {
        ZmHash zmHashInput = new ZmHash();
        zmHashInput.Add(ResourceKeys.PromptKey(), prompt);
        if (!StringUtil.IsNullOrEmpty(negative_prompt))
        {
            zmHashInput.Add(ResourceKeys.NegativePromptKey(), negative_prompt);
        }

        ZmHash itemHash = new ZmHash();
        // Size is one string: for width 1024 and height 768 it is "1024", then SizeSeparator(),
        // then "768", all concatenated.
        itemHash.Add(ResourceKeys.SizeKey(), width.ToString() + ResourceKeys.SizeSeparator() + height.ToString());
        // 生成图片的数量
        itemHash.Add(ResourceKeys.CountKey(), count);

        // 获取URL
        string requestUrl = ResourceKeys.Text2ImagePath();
        requestUrl = getCurBaseUrl() + requestUrl;

        // 组织请求URL
        ZmHash urlHash = new ZmHash();
        ZmHash bodyHash = new ZmHash();
        // The model is fixed by Text2ImageModel(); ModelName does not apply to image jobs.
        bodyHash.Add(ResourceKeys.ModelKey(), ResourceKeys.Text2ImageModel());
        bodyHash.Add(ResourceKeys.InputKey(), zmHashInput);
        bodyHash.Add(ResourceKeys.ParametersKey(), itemHash);

        ZmHash retHash = HttpUtil.BuildJsonPostConfig(requestUrl, urlHash, bodyHash);

        // 组织请求报文头
        ZmHash headHash = new ZmHash();
        headHash.Add(ResourceKeys.AuthorizationHeader(), ResourceKeys.BearerPrefix() + this.ClientSecret);
        // Adds AsyncHeader with EnableValue(); the response is then read for a task id by
        // getTaskIdOrErrors instead of a result.
        headHash.Add(ResourceKeys.AsyncHeader(), ResourceKeys.EnableValue());
        HttpUtil.SetHeaderToConfig(retHash, headHash);

        // 发送请求
        ZmReturnMsg retMsg = HttpUtil.RequestByConfig(retHash);
        retMsg = getTaskIdOrErrors(retMsg);
        return retMsg;
    }

    /// <summary>
    /// Polls one task by id with a GET request. The path comes from StringUtil.HashFormat applied
    /// to TaskQueryPath() and a hash holding the id under TaskIdKey. getTaskResultOrErrors turns
    /// the response into a status or an error.
    /// </summary>
    public ZmReturnMsg querytasks(string task_id)
    {
        ZmHash zmHashInput = new ZmHash();
        zmHashInput.Add(ResourceKeys.TaskIdKey(), task_id);
        string requestUrl = StringUtil.HashFormat(ResourceKeys.TaskQueryPath(), zmHashInput);

        // 获取URL
        requestUrl = getCurBaseUrl() + requestUrl;

        // 组织请求URL
        ZmHash urlHash = new ZmHash();

        // The GET carries no body, only the Authorization header added below.
        ZmHash retHash = HttpUtil.ConfigGet(requestUrl, urlHash);

        // 组织请求报文头
        ZmHash headHash = new ZmHash();
        headHash.Add(ResourceKeys.AuthorizationHeader(), ResourceKeys.BearerPrefix() + this.ClientSecret);

        HttpUtil.SetHeaderToConfig(retHash, headHash);

        // 发送请求
        ZmReturnMsg retMsg = HttpUtil.RequestByConfig(retHash);
        retMsg = getTaskResultOrErrors(retMsg);
        return retMsg;
    }

    /// <summary>
    /// Follows the same submit-then-poll flow as text2image, but sends only prompt and size with a
    /// fixed Text2VideoModel(), and no count or negative prompt.
    /// </summary>
    public ZmReturnMsg text2video(string prompt, int width, int height)
    {
        ZmHash zmHashInput = new ZmHash();
        zmHashInput.Add(ResourceKeys.PromptKey(), prompt);

        ZmHash itemHash = new ZmHash();
        itemHash.Add(ResourceKeys.SizeKey(), width.ToString() + ResourceKeys.SizeSeparator() + height.ToString());

        // 获取URL
        string requestUrl = ResourceKeys.Text2VideoPath();
        requestUrl = getCurBaseUrl() + requestUrl;

        // 组织请求URL
        ZmHash urlHash = new ZmHash();
        ZmHash bodyHash = new ZmHash();
        bodyHash.Add(ResourceKeys.ModelKey(), ResourceKeys.Text2VideoModel());
        bodyHash.Add(ResourceKeys.InputKey(), zmHashInput);
        bodyHash.Add(ResourceKeys.ParametersKey(), itemHash);

        ZmHash retHash = HttpUtil.BuildJsonPostConfig(requestUrl, urlHash, bodyHash);

        // 组织请求报文头
        ZmHash headHash = new ZmHash();
        headHash.Add(ResourceKeys.AuthorizationHeader(), ResourceKeys.BearerPrefix() + this.ClientSecret);
        headHash.Add(ResourceKeys.AsyncHeader(), ResourceKeys.EnableValue());
        HttpUtil.SetHeaderToConfig(retHash, headHash);

        // 发送请求
        ZmReturnMsg retMsg = HttpUtil.RequestByConfig(retHash);
        retMsg = getTaskIdOrErrors(retMsg);
        return retMsg;
    }

    /// <summary>
    /// Differs from textGeneration in layout: messages sit directly in the body instead of under
    /// input, and suggestions from context are forwarded. context must be non-null because
    /// ContainsKey is called on it. Chat and getChatResult pass a fresh empty hash, so they never
    /// send suggestions.
    /// </summary>
    public ZmReturnMsg completions(ZmHashList messages, string system, ZmHash context)
    {
        ZmHash zmHash0 = new ZmHash();
        ZmHashList zmHashList1 = new ZmHashList();
        if (!StringUtil.IsNullOrEmpty(system))
        {
            ZmHash zmSysHash = new ZmHash();
            zmSysHash.Add(ResourceKeys.RoleKey(), ResourceKeys.SystemRole());
            zmSysHash.Add(ResourceKeys.ContentKey(), system);
            zmHashList1.Add(zmSysHash);
        }

        foreach (ZmHash item in messages)
        {
            zmHashList1.Add(item);
        }

        zmHash0.Add(ResourceKeys.MessagesKey(), zmHashList1);
        ZmHash itemHash = new ZmHash();
        itemHash.Add(ResourceKeys.ResultFormatKey(), ResourceKeys.MessageKey());

        // ModelName 取空字符串时，使用默认的模型名称
        string tmpModelName = this.ModelName;
        if (StringUtil.IsNullOrEmpty(tmpModelName))
        {
            tmpModelName = ResourceKeys.DefaultModelName();
        }

        // 获取URL
        string requestUrl = ResourceKeys.CompletionsPath();

        requestUrl = getCurBaseUrl() + requestUrl;

        // 组织请求URL
        ZmHash urlHash = new ZmHash();
        ZmHash bodyHash = new ZmHash();
        bodyHash.Add(ResourceKeys.ModelKey(), tmpModelName);
        bodyHash.Add(ResourceKeys.MessagesKey(), zmHashList1);
        bodyHash.Add(ResourceKeys.ParametersKey(), itemHash);
        // Suggestions are copied into the body only when the caller put them in context under
        // SuggestionsKey.
        if (context.ContainsKey(ResourceKeys.SuggestionsKey()))
        {
            ZmHashList res = context.GetHashListValue(ResourceKeys.SuggestionsKey());
            bodyHash.Add(ResourceKeys.SuggestionsKey(), res);
        }

        ZmHash retHash = HttpUtil.BuildJsonPostConfig(requestUrl, urlHash, bodyHash);

        string json = JsonHelper.HashToJson(retHash);
        log(ResourceKeys.RequestLogPrefix() + json);

        // 组织请求报文头
        ZmHash headHash = new ZmHash();
        headHash.Add(ResourceKeys.AuthorizationHeader(), ResourceKeys.BearerPrefix() + this.ClientSecret);
        HttpUtil.SetHeaderToConfig(retHash, headHash);

        // 发送请求
        ZmReturnMsg retMsg = HttpUtil.RequestByConfig(retHash);
        string jsonResult = JsonHelper.HashToJson(retMsg);
        log(ResourceKeys.ResponseLogPrefix() + jsonResult);

        return retMsg;
    }

    /// <summary>
    /// Backing field for ClientId. In this class it is written only by test and is never sent with
    /// a request.
    /// </summary>
    private string clientId;

    /// <summary>
    /// Backing field for ClientSecret, the only credential placed in the Authorization header.
    /// </summary>
    private string clientSecret;

    /// <summary>
    /// Backing field for ModelName, which textGeneration and completions read with a default
    /// fallback.
    /// </summary>
    private string modelName;

    /// <summary>
    /// Parses a completions response, and returns a non-OK retMsg as is. On success it takes
    /// choices from output, and accepts the first choice only if its message role equals
    /// AssistantRole(). MsgContent then gets the reply text, and the raw hash, usage and any tip
    /// suggestions are attached. context is not read.
    /// </summary>
    public ZmReturnMsg processRetMsg(ZmReturnMsg retMsg, ZmHash context)
    {
        if (retMsg.IsStatusOk())
        {
            // OK
            ZmHash hash = HttpUtil.GetResponseJsonHash(retMsg);
            string json = JsonHelper.HashToJson(hash);
            this.log(ResourceKeys.AiResultLogPrefix() + json);
            ZmHash hashOutput = hash.GetHashValue(ResourceKeys.OutputKey());
            ZmHashList choicesList = hashOutput.GetHashListValue(ResourceKeys.ChoicesKey());
            // When output is empty and holds no choices, choices are read from the top level of
            // the body instead, covering both response shapes.
            if (hashOutput.GetCount() < 1 && choicesList.CountItems() < 1)
            {
                choicesList = hash.GetHashListValue(ResourceKeys.ChoicesKey());
            }

            if (choicesList.CountItems() > 0)
            {
                ZmHash messHash = choicesList.GetItemAt(0).GetHashValue(ResourceKeys.MessageKey());
                // The first choice's message is attached even when the role check below fails and
                // the call ends up marked failed.
                retMsg.Add(ResourceKeys.MessageKey(), messHash);
                if (StringUtil.Equal(messHash.GetStringValue(ResourceKeys.RoleKey()), ResourceKeys.AssistantRole()))
                {
                    retMsg.MsgContent = messHash.GetStringValue(ResourceKeys.ContentKey());
                    retMsg.Add(ResourceKeys.HttpResultKey(), hash);
                    ZmHash usageHash = hash.GetHashValue(ResourceKeys.UsageKey());
                    retMsg.Add(ResourceKeys.UsageKey(), usageHash);
                    ZmHashList tipList = messHash.GetHashListValue(ResourceKeys.TipSuggestionsKey());
                    // HasSuggestKey is set to true only when tip suggestions are present;
                    // otherwise neither key is added.
                    if (tipList.CountItems() > 0)
                    {
                        retMsg.Add(ResourceKeys.HasSuggestKey(), true);
                        retMsg.Add(ResourceKeys.TipSuggestionsKey(), tipList);
                    }
                    return retMsg;
                }
            }
            // Reached when there are no choices or the role is not assistant. The error text is
            // AiCallErrorMessage() plus, if the body has a message, ErrorSeparator() and that
            // message.
            string error = ResourceKeys.AiCallErrorMessage();
            string message = hash.GetStringValue(ResourceKeys.MessageKey());
            if (!StringUtil.IsNullOrEmpty(message))
            {
                error = error + ResourceKeys.ErrorSeparator() + message;
            }

            retMsg.MsgContent = error;
            // Status becomes FailedStatus() even though the HTTP call itself succeeded, so callers
            // checking IsStatusOk see the failure.
            retMsg.MsgStatus = ResourceKeys.FailedStatus();
        }

        return retMsg;
    }

    /// <summary>
    /// Flattens getChatResult to text: the reply on success, or ChatErrorPrefix() followed by the
    /// error content otherwise.
    /// </summary>
    public string getChatStringResult(ZmHashList messages, string system)
    {
        ZmReturnMsg retMsg = getChatResult(messages, system);
        if (retMsg.IsStatusOk())
        {
            return retMsg.MsgContent;
        }
        else
        {
            return ResourceKeys.ChatErrorPrefix() + retMsg.MsgContent;
        }
    }

    /// <summary>
    /// Overwrites ClientId, ClientSecret and ModelName with ResourceKeys test values, which stay
    /// set on the instance afterwards. It then sends one user question with a test system prompt
    /// through the full chat path.
    /// </summary>
    public string test()
    {
        this.ClientId = ResourceKeys.TestClientId();
        this.ClientSecret = ResourceKeys.TestClientSecret();
        this.ModelName = ResourceKeys.DefaultModelName();
        ZmHashList zmHashList0 = new ZmHashList();

        ZmHash item1 = new ZmHash();
        item1.Add(ResourceKeys.RoleKey(), ResourceKeys.UserRole());
        item1.Add(ResourceKeys.ContentKey(), ResourceKeys.TestQuestion());
        zmHashList0.Add(item1);
        return getChatStringResult(zmHashList0, ResourceKeys.TestSystemPrompt());
    }

    public string ClientId { get => clientId; set => clientId = value; }

    public string ClientSecret { get => clientSecret; set => clientSecret = value; }

    public string ModelName { get => modelName; set => modelName = value; }

    /// <summary>
    /// On an OK response it attaches the parsed body under HttpResultKey and returns the task id
    /// from output in MsgContent. If output is empty or has no task id, the status becomes
    /// FailedStatus() and MsgContent is built from AiCallErrorMessage(). A code X is appended if
    /// present, then a message Y if present, each after ErrorSeparator(): error, separator, X,
    /// separator, Y.
    /// </summary>
    public ZmReturnMsg getTaskIdOrErrors(ZmReturnMsg returnMsg)
    {
        if (returnMsg.IsStatusOk())
        {
            // OK
            ZmHash hash = HttpUtil.GetResponseJsonHash(returnMsg);
            returnMsg.Add(ResourceKeys.HttpResultKey(), hash);
            ZmHash hashOutput = hash.GetHashValue(ResourceKeys.OutputKey());
            if (hashOutput.GetCount() > 0)
            {
                string task_id = hashOutput.GetStringValue(ResourceKeys.TaskIdKey());
                if (!StringUtil.IsNullOrEmpty(task_id))
                {
                    returnMsg.MsgContent = task_id;
                    return returnMsg;
                }
            }
            string error = ResourceKeys.AiCallErrorMessage();
            string code = hash.GetStringValue(ResourceKeys.CodeKey());
            if (!StringUtil.IsNullOrEmpty(code))
            {
                error = error + ResourceKeys.ErrorSeparator() + code;
            }

            string message = hash.GetStringValue(ResourceKeys.MessageKey());
            if (!StringUtil.IsNullOrEmpty(message))
            {
                error = error + ResourceKeys.ErrorSeparator() + message;
            }
            returnMsg.MsgContent = error;
            returnMsg.MsgStatus = ResourceKeys.FailedStatus();
        }

        return returnMsg;
    }

    /// <summary>
    /// Maps a task-query response to a status. For TaskFailedStatus() the text comes from the first
    /// entry of errors, or from output's message when errors is empty. For TaskErrorStatus() it is
    /// TaskErrorMessage() with code and message appended. Any other status string is copied into
    /// MsgStatus unchanged, with the full body under HttpResultKey.
    /// </summary>
    public ZmReturnMsg getTaskResultOrErrors(ZmReturnMsg returnMsg)
    {
        if (returnMsg.IsStatusOk())
        {
            // OK
            ZmHash hash = HttpUtil.GetResponseJsonHash(returnMsg);
            returnMsg.Add(ResourceKeys.HttpResultKey(), hash);
            ZmHash hashOutput = hash.GetHashValue(ResourceKeys.OutputKey());
            if (hashOutput.GetCount() > 0)
            {
                string taskStatus = hashOutput.GetStringValue(ResourceKeys.TaskStatusKey());
                if (StringUtil.Equal(taskStatus, ResourceKeys.TaskFailedStatus()))
                {
                    ZmHashList zmHashoutputList = hashOutput.GetHashListValue(ResourceKeys.ErrorsKey());
                    // The errors list is attached to returnMsg even when it is empty.
                    returnMsg.Add(ResourceKeys.ErrorsKey(), zmHashoutputList);
                    if (zmHashoutputList.CountItems() > 0)
                    {
                        ZmHash zmHashoutput = zmHashoutputList.GetItemAt(0);
                        returnMsg.MsgContent = zmHashoutput.GetStringValue(ResourceKeys.ErrorMessageKey());
                    }
                    else
                    {
                        returnMsg.MsgContent = hashOutput.GetStringValue(ResourceKeys.OutputMessageKey());
                    }

                    returnMsg.MsgStatus = ResourceKeys.FailedStatus();
                    return returnMsg;
                }

                if (StringUtil.Equal(taskStatus, ResourceKeys.TaskErrorStatus()))
                {
                    string taskError = ResourceKeys.TaskErrorMessage();
                    string taskCode = hashOutput.GetStringValue(ResourceKeys.CodeKey());
                    if (!StringUtil.IsNullOrEmpty(taskCode))
                    {
                        taskError = taskError + ResourceKeys.ErrorSeparator() + taskCode;
                    }

                    string taskMessage = hashOutput.GetStringValue(ResourceKeys.MessageKey());
                    if (!StringUtil.IsNullOrEmpty(taskMessage))
                    {
                        taskError = taskError + ResourceKeys.ErrorSeparator() + taskMessage;
                    }

                    returnMsg.MsgContent = taskError;
                    returnMsg.MsgStatus = ResourceKeys.FailedStatus();
                    return returnMsg;
                }

                // Whether IsStatusOk holds afterwards depends on how it compares this copied task
                // status; a polling caller reads progress from here.
                returnMsg.MsgStatus = taskStatus;

                return returnMsg;
            }
            // Reached when the body has no output at all; the text is built the same way as in
            // getTaskIdOrErrors.
            string error = ResourceKeys.AiCallErrorMessage();
            string code = hash.GetStringValue(ResourceKeys.CodeKey());
            if (!StringUtil.IsNullOrEmpty(code))
            {
                error = error + ResourceKeys.ErrorSeparator() + code;
            }

            string message = hash.GetStringValue(ResourceKeys.MessageKey());
            if (!StringUtil.IsNullOrEmpty(message))
            {
                error = error + ResourceKeys.ErrorSeparator() + message;
            }

            returnMsg.MsgContent = error;
            returnMsg.MsgStatus = ResourceKeys.FailedStatus();
        }

        return returnMsg;
    }

    /// <summary>
    /// Returns the raw completions HTTP result without parsing; getChatResult gives the parsed
    /// reply instead.
    /// </summary>
    public ZmReturnMsg Chat(ZmHashList messages, string system)
    {
        ZmHash zmhashContext = new ZmHash();
        return completions(messages, system, zmhashContext);
    }

    /// <summary>
    /// Sends the same request as Chat but parses it with processRetMsg, using an empty context so
    /// no suggestions are sent.
    /// </summary>
    public ZmReturnMsg getChatResult(ZmHashList messages, string system)
    {
        ZmHash zmhashContext = new ZmHash();
        return getCompletionsResult(messages, system, zmhashContext);
    }

    /// <summary>
    /// Requests first, then parses; the caller's context reaches completions, where it can add
    /// suggestions to the body.
    /// </summary>
    public ZmReturnMsg getCompletionsResult(ZmHashList messages, string system, ZmHash context)
    {
        ZmReturnMsg retMsg = completions(messages, system, context);
        return processRetMsg(retMsg, context);
    }
    /// <summary>
    /// Parser for textGeneration responses. It reads choices only from output, with no top-level
    /// fallback as in processRetMsg, and requires the assistant role on the first choice.
    /// </summary>
    public ZmReturnMsg textGenerationRetMsg(ZmReturnMsg retMsg, ZmHash context)
    {
        if (retMsg.IsStatusOk())
        {
            // OK
            ZmHash hash = HttpUtil.GetResponseJsonHash(retMsg);
            ZmHashList choicesList = hash.GetHashValue(ResourceKeys.OutputKey()).GetHashListValue(ResourceKeys.ChoicesKey());
            if (choicesList.CountItems() > 0)
            {
                ZmHash messHash = choicesList.GetItemAt(0).GetHashValue(ResourceKeys.MessageKey());

                if (StringUtil.Equal(messHash.GetStringValue(ResourceKeys.RoleKey()), ResourceKeys.AssistantRole()))
                {
                    retMsg.MsgContent = messHash.GetStringValue(ResourceKeys.ContentKey());

                    retMsg.Add(ResourceKeys.HttpResultKey(), hash);
                    ZmHash usageHash = hash.GetHashValue(ResourceKeys.UsageKey());
                    // Copies token counts into a second pair of keys so usage holds both. A
                    // prompt-token count of 12 is also stored as an input-token count of 12, and
                    // the completion count is likewise copied to output tokens.
                    usageHash.Add(ResourceKeys.InputTokensKey(), usageHash.GetVal(ResourceKeys.PromptTokensKey()));
                    usageHash.Add(ResourceKeys.OutputTokensKey(), usageHash.GetVal(ResourceKeys.CompletionTokensKey()));
                    retMsg.Add(ResourceKeys.UsageKey(), usageHash);
                    return retMsg;
                }
            }
            string error = ResourceKeys.AiCallErrorMessage();
            // Only the body's message field is appended to the error here, not a code.
            string code = hash.GetStringValue(ResourceKeys.MessageKey());
            if (!StringUtil.IsNullOrEmpty(code))
            {
                error = error + ResourceKeys.ErrorSeparator() + code;
            }

            retMsg.MsgContent = error;
            retMsg.MsgStatus = ResourceKeys.FailedStatus();
        }

        return retMsg;
    }
    /// <summary>
    /// Asynchronous completion is not offered: this returns ZmReturnMsg.ErrorMsg with
    /// NotSupportedMessage() and ignores all arguments.
    /// </summary>
    public ZmReturnMsg completionsAsync(ZmHashList messages, string system, ZmHash context, ZmReturnMsg asyncContext, CommonInterfaceFunction asyncCallBack)
    {
        return ZmReturnMsg.ErrorMsg(ResourceKeys.NotSupportedMessage());
    }
}
}
