namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 任务调度器类型
    /// </summary>
    public enum JobSchedulerType
    {
        /// <summary>
        /// None is 0, and Cron is the only scheduler.
        /// </summary>
        None,

        /// <summary>
        /// cron 表达式
        /// </summary>
        Cron
    }
}
