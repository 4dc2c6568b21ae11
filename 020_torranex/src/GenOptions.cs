/*
 * Defines the "gen" command-line verb: a required positional code-generation type and an optional
 * function key, both read by GenProcess.
 */
using CommandLine;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;

namespace torranex
{
    [Verb("gen", HelpText = "代码生成")]
    class GenOptions
    {
        [Value(0, Required = true, HelpText = "生成代码类型, Form,FreePage,Report等...")]
        public LoadGenDataType GenType { get; set; }

        [Option('f', "funkey", Required = false, HelpText = "功能代码 表单/报表 自由页面名称")]
        public string Funkey { get; set; }
    }
}
