namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 自动化型工作任务执行方式
    /// </summary>
    public enum JobExecType
    {
        /// <summary>
        /// 暂不支持
        /// </summary>
        Ones = 0,

        /// <summary>
        /// 周期性执行
        /// </summary>
        Period = 2
    }
}
