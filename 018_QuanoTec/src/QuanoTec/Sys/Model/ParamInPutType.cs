namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 输入类型
    /// </summary>
    public enum ParamInPutType
    {
        /// <summary>
        /// list 快速搜索框
        /// </summary>
        QuickSearch = 0,

        /// <summary>
        /// 列表界面参数搜索框
        /// </summary>
        PageParamSearch = 1,

        /// <summary>
        /// 手工页面参数
        /// </summary>
        ManualPageParam = 2,

        /// <summary>
        /// 编辑进去 为参数固定对应的值或此时的值，如 详情界面，按钮中取，如 AJaxForm SubTitle 固定 vars.SameEntityCompraCount
        /// <remarks>【filterFieldValue Custom 行间编辑类型】如果filterFieldValue为空，则可能是前端直接取值 Customer: formData.Status, </remarks>
        /// </summary>
        FixData,

        /// <summary>
        /// 执行sql前赋值
        /// </summary>
        Variable
    }
}
