/*
 * Declares the argument-less "init" verb, which Program routes to InitProcess.
 */
using CommandLine;

namespace torranex
{
    [Verb("init", HelpText = "初始化")]
    class InitOptions
    {
    }
}
