namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 数据填充类型
    /// </summary>
    public enum DataSourceTypeEnum
    {
        /// <summary>
        /// sql语句
        /// </summary>
        sql,

        /// <summary>
        /// 数据查询条件
        /// </summary>
        dbquery,

        /// <summary>
        /// sql and dbquery are implicit 0 and 1. The rest are odd from 3 to 11.
        /// </summary>
        dbscript = 3,

        /// <summary>
        /// 数据访问对象
        /// </summary>
        da = 5,

        /// <summary>
        /// service源数据code设计
        /// </summary>
        code = 7,

        flow = 9,

        api = 11,
    }
}
