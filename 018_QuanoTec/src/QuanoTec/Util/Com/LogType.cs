namespace QuanoTec.Util.Com
{
    /// <summary>
    /// 日志类型（系统日志的级别，以及工具窗口进度日志的显示类别）
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// 普通信息
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 程序运行错误
        /// </summary>
        SystemError = 1,

        /// <summary>
        /// 程序运行信息
        /// </summary>
        SystemInformation = 4,

        /// <summary>
        /// 危险操作
        /// </summary>
        UserSecurity = 0x8,

        /// <summary>
        /// 操作
        /// </summary>
        UserOperation = 0x10,

        /// <summary>
        /// 错误（同程序运行错误）
        /// </summary>
        ERR = SystemError,

        /// <summary>
        /// 信息（同程序运行信息）
        /// </summary>
        Info = SystemInformation,

        /// <summary>
        /// 进度信息
        /// </summary>
        info = 0x20,

        /// <summary>
        /// 处理中的信息
        /// </summary>
        DealInfo = 0x21,

        /// <summary>
        /// 标题行
        /// </summary>
        Title = 0x22,

        /// <summary>
        /// 普通（白色）行
        /// </summary>
        white = 0x23,

        /// <summary>
        /// 手动执行的记录
        /// </summary>
        MANUALH = 0x24
    }

    /// <summary>
    /// 日志输出：类型、内容、进度（百分比）
    /// </summary>
    public delegate void DelLogWriter(LogType logType, string Msg, int percent);
}
