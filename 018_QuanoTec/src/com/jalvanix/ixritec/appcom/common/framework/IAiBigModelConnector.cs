/*
 * Contract for a chat model connector. It has settable client id, secret, base URL, model name,
 * connector name and sub key, and its chat and completion calls take a ZmHashList of messages and
 * a system string. Every method returns ZmReturnMsg except getChatStringResult.
 */
using Newtonsoft.Json;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    public interface IAiBigModelConnector
    {
        string ClientId { get; set; }
        string ClientSecret { get; set; }
        string BaseUrl { get; set; }
        string ModelName { get; set; }
        string ConnectorName { get; set; }
        string SubKey { get; set; }

        ZmReturnMsg Chat(ZmHashList messages, string system);
        ZmReturnMsg completions (ZmHashList messages, string system, ZmHash context);
        ZmReturnMsg getChatResult(ZmHashList messages, string system);
        string getChatStringResult(ZmHashList messages, string system);
        ZmReturnMsg processRetMsg(ZmReturnMsg retMsg, ZmHash context);
        ZmReturnMsg getCompletionsResult(ZmHashList messages, string system, ZmHash context);
        /// <summary>
        /// The async form also takes a ZmReturnMsg context and a callback.
        /// </summary>
        ZmReturnMsg completionsAsync(ZmHashList messages, string system, ZmHash context, ZmReturnMsg asyncContext, QuanoTec.Toolkit.TalreLio.common.framework.CommonInterfaceFunction asyncCallBack);
    }
}
