namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 数据库命名综合使用方式
    /// </summary>
    public enum DbNameType
    {
        /// <summary>
        /// 使用代码中默认名字映射
        /// </summary>
        Default,

        /// <summary>
        /// 数据库采用项目名+类标记小写下划线 如 user_material_group
        /// </summary>
        LowerUnderline,

        /// <summary>
        /// 数据库采用项目名+类标记大写下划线 如 USER_URA_MATERIAL_GROUP
        /// </summary>
        UpperUnderline,

        /// <summary>
        /// 驼峰
        /// </summary>
        CamelCase
    }
}
