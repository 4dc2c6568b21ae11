/*
 * Declares the "task" verb: a required operation from TaskOptionType and an integer -t that holds
 * a task number for Exec or a status for Query.
 */
using CommandLine;

namespace torranex
{
    public enum TaskOptionType
    {
        ExecAll,
        QueryAll, 
        Exec, 
        Query
    }


    [Verb("task", HelpText = "任务")]
    class TaskOptions
    {
        [Value(0, Required = true, HelpText = "任务操作命令 ExecAll,QueryAll,Exec, Query 。")]
        public TaskOptionType GenType { get; set; }

        /// <summary>
        /// Being an int, an omitted -t is 0.
        /// </summary>
        [Option('t', "ttype", Required = false, HelpText = "执行的内容，Exec是为任务编号，为空时执行最早的一条；Query时为任务状态 0 未执行， 3 执行中， 9 已完成， 100 执行出错,为空时查询未执行的")]
        public int TType { get; set; }
    }
}
