namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 前端组件类型栏目在搜索条件栏中的映射类型
    /// </summary>
    public enum CommonFieldSearchMappingType
    {
        /// <summary>
        /// CusControl is 99, the same number as FieldMappingType.CusControl.
        /// </summary>
        NA,

        /// <summary>
        /// 前端自定义控件
        /// </summary>
        CusControl=99
    }
}
