// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace TalreLio.connector
{
    internal static partial class baiduBceConnectorConst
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
