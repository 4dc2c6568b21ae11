// The class hides the project's own strings; they are not in the tree, so each key returns its own name.
namespace TalreLio.connector
{
    /// <summary>
    /// Hidden strings; each returns its own name.
    /// </summary>
    internal static class baiduBceConnectorConst
    {
        internal const string baseURL = "baseURL";
        internal const string chatCompletionsUrl = "chatCompletionsUrl";
        internal const string defaultModel = "defaultModel";
        internal const string errorInfoPrefix = "errorInfoPrefix";
        internal const string sentimentClassUrl = "sentimentClassUrl";
        internal const string tokenG = "tokenG";
        internal const string tokenPreUrl = "tokenPreUrl";
    }
}
