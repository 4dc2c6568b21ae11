namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 列表功能操作区类型 none listbtn listall
    /// </summary>
    public enum FieldOperatorType
    {
        /// <summary>
        /// 无任何操作
        /// </summary>
        none,

        /// <summary>
        /// 修改 列表按钮
        /// </summary>
        listbtn,

        /// <summary>
        /// listall is 2.
        /// </summary>
        listall
    }
}
