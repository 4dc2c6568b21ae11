using System;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 固定参数类型
    /// </summary>
    public enum FixParamType
    {
        /// <summary>
        /// int 范围
        /// </summary>
        IntRange = 0,

        /// <summary>
        /// DateTime 范围，查询范围只会比较server_date_Sql语句导入的时候已处理把数据忽略掉，时分秒部分不会比较
        /// </summary>
        DateRange=1,

        /// <summary>
        /// DateTime时分秒毫秒 横跨几天的时候已足够，因此参数下限使用 xx-xx 00:00:00:000(0),上限使用xx-xx 23:59:59:999(0),按条件比较即可满足需求
        /// </summary>
        DateTimeRange = 2,
 
        /// <summary>
        /// Double范围
        /// </summary>
        DoubleRange=3,

        /// <summary>
        /// 图片料号
        /// </summary>
        PickListNum = 4,

        /// <summary>
        /// 图3料号 废弃，备用
        /// </summary>
        PickListStr = 5,

        /// <summary>
        /// 字符值
        /// </summary>
        StringVal = 6,

        /// <summary>
        /// 整数值
        /// </summary>
        IntVal = 7,

        /// <summary>
        /// Double值
        /// </summary>
        DoubleVal =8,

        /// <summary>
        /// Date值
        /// </summary>
        DateVal = 9,

        /// <summary>
        /// 短日期
        /// </summary>
        DateTimeVal =10
    }
}
