/*
 * Declares the "query" verb: optional search text plus type, exact-match and display-value
 * switches, which QueryProcess passes to LoadGenData.GetAllPages.
 */
using CommandLine;

namespace torranex
{
    [Verb("query", HelpText = "查询")]
    class QueryOptions
    {
        [Value(0, Required = false, HelpText = "查询内容。")]
        public string Content { get; set; }

        [Option('t', "type", Required = false, HelpText = "查询类型 All 所有  Form表单 Report报表 Page 自由页面")]
        public string QueryType { get; set; }

        /// <summary>
        /// QueryProcess negates this before the call, so the default false gives inexact matching.
        /// </summary>
        [Option('a', "accurate", Required = false, HelpText = "是否精准匹配。")]
        public bool IsAccurate { get; set; }

        [Option('d', "display", Required = false, HelpText = "是否用显示值查找")]
        public bool IsDisplay { get; set; }
    }
}
