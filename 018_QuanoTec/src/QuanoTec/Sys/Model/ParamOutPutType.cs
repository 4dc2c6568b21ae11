namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// SqlParam is 0, the default output.
    /// </summary>
    public enum ParamOutPutType
    {
        /// <summary>
        /// 注入sqlParam
        /// </summary>
        SqlParam = 0,

        /// <summary>
        /// where 条件
        /// </summary>
        Conditions = 1,

        /// <summary>
        /// 写进Vars属性值
        /// </summary>
        Variable = 2
    }
}
