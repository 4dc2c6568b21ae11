namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 数据变更类型定义
    /// </summary>
    /// <remarks>
    /// 
    ///  数据变更类型：创建 | 修改 | 删除
    /// </remarks>
    public enum DataChangeType
    {
        /// <summary>
        /// 无
        /// </summary>
        none = 0,

        /// <summary>
        /// 创建
        /// </summary>
        create = 1,

        /// <summary>
        /// 修改
        /// </summary>
        modify = 2,

        /// <summary>
        /// 删除
        /// </summary>
        delete = 3
    }
}
