namespace QuanoTec.Sys.Core
{
    /// <summary>
    /// 标题栏按钮类型
    /// </summary>                                                         
    public enum GTitleBarType
    {
        /// <summary>
        /// None is 0, the value an unset title bar holds. MainList through Edit are 1 to 4.
        /// </summary>
        None,

        /// <summary>
        /// 主界面模型 定义
        /// 列表 + 新增
        /// </summary>
        MainList,

        /// <summary>
        /// 主界面模型 编辑界面
        /// 右列表 + 新增 + 修改 + 删除 + 确定
        /// </summary>
        MainEdit,

        /// <summary>
        /// 列表 + 新增
        /// </summary>
        List,

        /// <summary>
        /// 右列表 + 修改 + 删除 + 确定
        /// </summary>
        Edit
    }
}
