namespace QuanoTec.Sys.GenCode
{
    /// <summary>
    /// 参数传递类型
    /// </summary>
    public enum FunParamType
    {
        /// <summary>
        /// 一般类型 做为引用类型
        /// </summary>
        None,

        /// <summary>
        /// 引用类型
        /// </summary>
        Ref,

        /// <summary>
        /// 输出类型
        /// </summary>
        Out
    }
}
