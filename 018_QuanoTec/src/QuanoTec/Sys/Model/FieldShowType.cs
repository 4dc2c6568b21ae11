namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 字段是否显示类型
    /// </summary>
    public enum FieldShowType
    {
        /// <summary>
        /// 常规都显示
        /// </summary>
        yes,

        /// <summary>
        /// 常规都不显示
        /// </summary>
        no,

        /// <summary>
        /// 显示开关
        /// True False
        /// </summary>
        dyn,

        /// <summary>
        /// 新增时显示
        /// </summary>
        create,

        /// <summary>
        /// 新增时不显示
        /// </summary>
        notcreate,

        /// <summary>
        /// 编辑时显示
        /// </summary> 
        edit,

        /// <summary>
        /// 编辑时不显示
        /// </summary>
        notedit,

        /// <summary>
        /// 详情时显示
        /// </summary>
        detail,

        /// <summary>
        /// 详情时不显示
        /// </summary>
        notdetail,

        /// <summary>
        /// 创建form不显示此栏目，适用于则里record key 的情况
        /// </summary>
        notinform
    }
}
