namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 外部依赖库类型
    /// </summary>
    public enum SetDependencySourceType
    {
        /// <summary>
        /// None is 0 and App is 1.
        /// </summary>
        None,

        /// <summary>
        /// 应用级别
        /// </summary>
        App
    }
}
