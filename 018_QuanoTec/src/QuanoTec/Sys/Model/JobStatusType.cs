namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// Finish is 9 and Error is 99, so a test such as status &gt;= Finish also matches Error.
    /// </summary>
    public enum JobStatusType
    {
        /// <summary>
        /// 未执行
        /// </summary>
        NotExec = 0,

        /// <summary>
        /// 执行中
        /// </summary>
        InExec = 1,

        /// <summary>
        /// 已执行任务，不考虑执行结果
        /// </summary>
        Finish = 9,

        /// <summary>
        /// 出错
        /// </summary>
        Error = 99
    }
}
