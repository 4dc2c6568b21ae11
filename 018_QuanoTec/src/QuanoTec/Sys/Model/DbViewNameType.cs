namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 数据库视图命名使用方式
    /// </summary>
    public enum DbViewNameType
    {
        /// <summary>
        /// 加入前缀
        /// </summary>
        AddPrefix,
        
        /// <summary>
        /// 加入后缀
        /// </summary>
        AddSuffix,

        /// <summary>
        /// 未加入前缀强制加入
        /// </summary>
        ForceAddPrefix,

        /// <summary>
        /// 未加入后缀强制加入
        /// </summary>
        ForceAddSuffix,
    }
}
