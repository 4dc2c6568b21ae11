/*
 * Declares the "job" verb: a required positional operation from JobOptionType, optional job text
 * (number, name or alias) and an optional project id. JobProcess switches on the operation.
 */
using CommandLine;
using QuanoTec.Sys.Model;

namespace torranex
{
    public enum JobOptionType
    {
        ExecAllProjects,
        ExecAllProjectOnes, 
        ExecAll, ExecAllOnes, QueryAll, Exec, Query
    }
    


    [Verb("job", HelpText = "作业")]
    class JobOptions
    {
        [Value(0, Required = true, HelpText = "作业操作命令" +
            "ExecAllProjects 循环执行所有项目的作业," +
            "ExecAllProjectOnes 执行所有项目的作业一次, " +
            "ExecAll 循环执行当前或者指定项目的作业," +
            "ExecAllOnes 执行当前或者指定项目的作业一次," +
            "QueryAll 查询当前或者指定项目的作业," +
            "Exec 执行当前或者指定项目的某个作业, " +
            "Query 查询当前或者指定项目的某个作业。")]
        public JobOptionType GenType { get; set; }

        [Option('t', "ttype", Required = false, HelpText = "执行的内容，可以输入作业编号、名称或者别名，Exec/Query的时候必须指定，Query的时候可以模糊匹配")]
        public string TType { get; set; }

        /// <summary>
        /// Because this is an int, an omitted -p stays 0, which SetCurProjectById treats as keeping
        /// the current project.
        /// </summary>
        [Option('p', "pid", Required = false, HelpText = "项目，不填写为当前项目，如果指定了项目id，那么将会执行该项目的")]
        public int ProjectId { get; set; }
    }
}
