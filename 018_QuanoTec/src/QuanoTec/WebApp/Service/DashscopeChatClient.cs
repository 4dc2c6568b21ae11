using QuanoTec.Sys.Global;
using TalreLio.connector;

namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// Dashscope connector for the resource service's image and video requests, set up from the AI
    /// settings of the local configuration in the same way AiUtil.chatmsgDataCore sets up its chat
    /// connector (the client id also serves as SubKey; an empty URL keeps the connector's own).
    /// </summary>
    internal static class DashscopeChatClient
    {
        internal static dashscopeConnector CreateDefaultConnector()
        {
            var connector = new dashscopeConnector();
            connector.ClientId = AppEnvironment.AiApiSecret;
            connector.ClientSecret = AppEnvironment.curAiClientSecret;
            connector.SubKey = AppEnvironment.AiApiSecret;
            connector.ModelName = AppEnvironment.AiApiKey;
            if (!string.IsNullOrEmpty(AppEnvironment.AiApiUrl))
                connector.BaseUrl = AppEnvironment.AiApiUrl;
            return connector;
        }
    }
}
