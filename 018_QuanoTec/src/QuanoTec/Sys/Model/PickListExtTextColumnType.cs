namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// picklist 不支持多个sql语句一次执行
    /// PickListDynamicType.Table && select type = 1 && extension = true
    /// 输出拓展显示栏目
    /// </summary>
    public enum PickListExtTextColumnType
    {
        /// <summary>
        /// none is 0, so an unset value adds no extra display column.
        /// </summary>
        none,

        /// <summary>
        /// 定义第二个显示栏目
        /// </summary>
        one,
        
        /// <summary>
        /// 定义第三个显示栏目
        /// </summary>
        two
    }
}
