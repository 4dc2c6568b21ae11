namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 细类型类型
    /// </summary>
    public enum PickListViewType
    {
        /// <summary>
        /// none is 0, and the views are numbered 1 to 5 in declaration order.
        /// </summary>
        none,

        /// <summary>
        /// 自定义类型 
        /// </summary>
        selftree = 1,

        /// <summary>
        /// 此项取消，改在列表管理界面
        /// 列表分类选择 ，自动有两个字段 catetree 和 mainSub， 只能 复选 和 单选
        /// </summary>
        catetree = 2,

        /// <summary>
        /// 左右列表
        /// </summary>
        leftright = 3,

        /// <summary>
        /// 上下列表
        /// </summary>
        topbottom = 4,

        /// <summary>
        /// 标签搜索
        /// </summary>
        tabsearch = 5
    }
}
