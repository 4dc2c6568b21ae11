namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 不同包合并的模型，且模型为双向的
    /// </summary>
    public enum OpOverideType
    {
        /// <summary>
        /// 插入前加
        /// </summary>
        Insert = 0,

        /// <summary>
        /// 朐前替换全部
        /// </summary>
        Update,

        /// <summary>
        /// 删除所有前排
        /// </summary>
        Remove,

        /// <summary>
        /// 发布版本会跳过
        /// </summary>
        Inner,

        /// <summary>
        /// 不同内容之间修改时，但保持原有结构
        /// </summary>
        DiffUpdate,

        /// <summary>
        /// 独次发布，多次拉取。如果方法
        /// </summary>
        SameName = 9
    }
}
