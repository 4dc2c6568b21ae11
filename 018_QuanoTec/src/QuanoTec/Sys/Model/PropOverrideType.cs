namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// NA is 0 and AddProp is 1. The replace modes jump to 3 and 5.
    /// </summary>
    public enum PropOverrideType
    {
        /// <summary>
        /// 不替换，只合并
        /// </summary>
        NA,

        /// <summary>
        /// 移除prop 结点内容，再加入替换的内容
        /// </summary>
        AddProp,

        /// <summary>
        /// 移除解构一个、再添加替换结构
        /// </summary>
        RemoveAndAddProp = 3,

        /// <summary>
        /// 保留一个prop结构，替换
        /// </summary>
        ReserveAndAddProp = 5
    }
}
