namespace com.jalvanix.ixritec.cpfcef
{
    /// <summary>
    /// 任务日志类型
    /// </summary>
    public enum TaskLogType
    {
        SystemInformation,
        SystemError,
    }

    /// <summary>
    /// 任务写日志：类型、消息、进度百分比
    /// </summary>
    public delegate void DelTaskLogWriter(TaskLogType logType, string msg, int percent);

    /// <summary>
    /// 任务执行过程，日志通过 logWriter 写到进度窗口
    /// </summary>
    public delegate void DelTaskShowProcess(DelTaskLogWriter logWriter);

    /// <summary>
    /// 取消任务
    /// </summary>
    public delegate void DelTaskCancelProcess();
}
