namespace QuanoTec.Sys.Global
{
    /// <summary>
    /// Error is 0, so an unset result reads as Error. OK is the highest value (4).
    /// </summary>
    public enum LicenseVerifyResult
    {
        /// <summary>
        /// 错误
        /// </summary>
        Error = 0,


        /// <summary>
        /// 未授权
        /// </summary>
        NotAuthorized = 1,

        /// <summary>
        /// 许可证已到期
        /// </summary>
        HasExpired = 2,

        /// <summary>
        /// 并发用户数已满
        /// </summary>
        OnlineUsersFull = 3,

        /// <summary>
        /// 授权ok
        /// </summary>
        OK = 4,
    }
}
