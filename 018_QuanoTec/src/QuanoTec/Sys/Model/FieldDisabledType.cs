namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 字段是否禁用类型
    /// </summary>
    public enum FieldDisabledType
    {
        /// <summary>
        /// 常规不禁用
        /// </summary>
        no,

        /// <summary>
        /// 常规总是禁用
        /// </summary>
        yes,

        /// <summary>
        /// 禁用开关
        /// true False
        /// </summary>
        dyn,

        /// <summary>
        /// 新增时禁用
        /// </summary>
        create,

        /// <summary>
        /// 新增时不禁用
        /// </summary>
        notcreate,

        /// <summary>
        /// 编辑时禁用
        /// </summary>
        edit,

        /// <summary>
        /// 编辑时不禁用
        /// </summary>
        notedit,

        /// <summary>
        /// 详情时禁用
        /// </summary>
        detail,

        /// <summary>
        /// 详情时不禁用
        /// </summary>
        notdetail
    }
}
